using System.Threading.Tasks;
using Pelvilix.Models.Contracts;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Background synchronization of local entities with the server.
    /// </summary>
    public interface ISynchronizationService
    {
        bool IsSynchronizationExecuting { get; }

        Task StartSynchronization(bool isWorkflowRegionUpdated = false);

        /// <summary>
        /// The item is being synchronized by its caller until it is unregistered.
        /// </summary>
        void RegisterForSynchronization(ISynchronizable item);

        void UnRegisterFromSynchronization(ISynchronizable item);

        bool IsItemBeingInSynchronization(ISynchronizable item);
    }
}
