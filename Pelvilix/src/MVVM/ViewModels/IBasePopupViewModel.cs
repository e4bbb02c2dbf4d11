namespace Pelvilix.MVVM.ViewModels
{
    /// <summary>
    /// A view model that a popup can be bound to.
    /// </summary>
    public interface IBasePopupViewModel : IBaseViewModel
    {
    }
}
