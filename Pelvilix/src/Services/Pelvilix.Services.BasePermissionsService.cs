/*
 * Checks a permission, asking the user for it if needed, through the essentials service, and gives
 * a subclass a hook for any status other than Granted. Each service here is resolved from the
 * container on first use of its property. Only the essentials service is used in this class; the
 * translation and commands bus services are left for subclasses.
 */
using System;
using System.Threading.Tasks;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// Checks and asks for the device's permissions; the app says what happens when one is not
    /// granted.
    /// </summary>
    public class BasePermissionsService<TCustomCommand> : IBasePermissionsService
    {
        #region Services

        /// <summary>
        /// Each property reads a Lazy whose factory asks the container on first access, so the
        /// service is resolved when first used and not when this object is built.
        /// </summary>
        protected IEssentialsService _essentialsService { get => __essentialsService.Value; }
        private readonly Lazy<IEssentialsService> __essentialsService = new Lazy<IEssentialsService>(() => DependencyService.Instance.Get<IEssentialsService>());
        protected ITranslateExtensionService _translateExtensionService { get => __translateExtensionService.Value; }
        private readonly Lazy<ITranslateExtensionService> __translateExtensionService = new Lazy<ITranslateExtensionService>(() => DependencyService.Instance.Get<ITranslateExtensionService>());
        protected ICommandsBus<TCustomCommand> _commandsBusService { get => __commandsBusService.Value; }
        private readonly Lazy<ICommandsBus<TCustomCommand>> __commandsBusService = new Lazy<ICommandsBus<TCustomCommand>>(() => DependencyService.Instance.Get<ICommandsBus<TCustomCommand>>());

        #endregion

        #region Methods

        public async Task<enPermissionStatus> CheckPermissions(enPermissions permissions)
        {
            var permissionStatus = await _essentialsService.CheckAndRequestPermissions(permissions);
            // The hook's task is awaited before the status is returned, so the caller gets the
            // status only after the hook has finished.
            if (permissionStatus != enPermissionStatus.Granted)
                await HandlePermissionsNotGranted(permissions);

            return permissionStatus;
        }

        /// <summary>
        /// Does nothing by default. The hook receives only the permissions that were asked for, not
        /// the status that came back.
        /// </summary>
        protected virtual Task HandlePermissionsNotGranted(enPermissions permissions)
        {
            return Task.CompletedTask;
        }

        #endregion
    }
}
