namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Background synchronization of local entities with the server.
    /// </summary>
    public interface ISynchronizationService
    {
        bool IsSynchronizationExecuting { get; }
    }
}
