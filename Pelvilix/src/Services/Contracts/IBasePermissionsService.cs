using System.Threading.Tasks;
using Pelvilix.Enums;

namespace Pelvilix.Services.Contracts
{
    public interface IBasePermissionsService
    {
        /// <summary>
        /// Asks for the permission when it is not granted yet.
        /// </summary>
        Task<enPermissionStatus> CheckPermissions(enPermissions permissions);
    }
}
