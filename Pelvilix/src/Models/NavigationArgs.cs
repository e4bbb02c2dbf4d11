namespace Pelvilix.Models
{
    /// <summary>
    /// A navigation parameter carrying one model.
    /// </summary>
    public class NavigationArgs<T> : INavigationArgs
    {
        public NavigationArgs(T model)
        {
            Model = model;
        }

        public T Model { get; }
    }
}
