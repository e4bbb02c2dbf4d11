namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Implementing views expose the Shell route segment used to navigate to them.
    /// </summary>
    public interface INavigableView
    {
        /// <summary>
        /// Shell page route segment
        /// </summary>
        string Route { get; set; }
    }
}
