namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The app's shell, registered by itself once it is shown.
    /// </summary>
    public interface IShellService
    {
        /// <summary>
        /// Selects the first section of the current shell item.
        /// </summary>
        void SetInitialVisualComponent();
    }
}
