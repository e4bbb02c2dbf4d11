/*
 * Adds to the base permissions contract one check taking a length flag, a permission status, a
 * title and a message.
 */
using Pelvilix.Services.Contracts;

namespace VelvaVan.Services.Contracts
{
    public interface IPermissionsService : IBasePermissionsService
    {
        bool CheckPermissionAndValidation(bool length, Pelvilix.Enums.enPermissionStatus status, string Title, string message);
    }
}
