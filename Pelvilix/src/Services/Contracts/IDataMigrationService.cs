using System.Threading.Tasks;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The app's own data migration, run with the local database's.
    /// </summary>
    public interface IDataMigrationService
    {
        Task<bool> Migrate();
    }
}
