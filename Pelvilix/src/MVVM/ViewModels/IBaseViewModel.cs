namespace Pelvilix.MVVM.ViewModels
{
    /// <summary>
    /// A view model that a page can be bound to.
    /// </summary>
    public interface IBaseViewModel
    {
    }
}
