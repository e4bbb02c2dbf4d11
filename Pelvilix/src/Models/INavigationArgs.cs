namespace Pelvilix.Models
{
    /// <summary>
    /// A parameter handed to the screen that is navigated to.
    /// </summary>
    public interface INavigationArgs
    {
    }
}
