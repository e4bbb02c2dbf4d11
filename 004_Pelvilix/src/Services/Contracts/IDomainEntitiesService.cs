using System.Threading.Tasks;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Local repository of the app's entities.
    /// </summary>
    public interface IDomainEntitiesService
    {
        Task<bool> RunMigrationIfNeeded();
    }
}
