namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// A view that a view model is navigated with.
    /// </summary>
    public interface IView
    {
    }
}
