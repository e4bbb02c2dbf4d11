// Stand-in for Xamarin.Essentials' Permissions: on this machine every permission the app asks for is
// granted.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Both methods below always give Granted; Xamarin.Essentials asks the platform, which can
    /// answer Denied or prompt the user.
    /// </summary>
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    public static class Permissions
    {
        #region Permissions

        public abstract class BasePermission
        {
        }

        public class Camera : BasePermission
        {
        }

        public class Photos : BasePermission
        {
        }

        public class StorageRead : BasePermission
        {
        }

        public class StorageWrite : BasePermission
        {
        }

        #endregion

        #region Methods

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        #endregion
    }
}
