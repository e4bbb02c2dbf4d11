/*
 * Asks the server whether the running app version is supported, and returns the server's response
 * model. The request carries the device platform, the current app version and the user's workflow
 * region. Every failure path ends in null: an invalid response, a server error and any thrown
 * exception.
 */
namespace VelvaVan.Core.Services.Implementations
{
    using VelvaVan.Core.Models.Web.Requests.Settings;
    using VelvaVan.Core.Models.Web.Responses.Settings;
    using VelvaVan.Core.Services.Contracts;
    using VelvaVan.Core.Settings;
    using VelvaVan.Services.Contracts;
    using VelvaVan.Standard.Models.App.Enums;
    using Pelvilix.Data.Models.Exceptions;
    using Pelvilix.Extensions;
    using Pelvilix.Services;
    using System;
    using System.Threading.Tasks;

    public class MobileSettingsService : BaseService<enCustomCommand>, IMobileSettingsService
    {
        private readonly IUserService _userService;

        public MobileSettingsService(IUserService userService)
        {
            _userService = userService;
        }

        public async Task<SupportedVersionResponseModel> CheckSupportedApplicationVersionAsync()
        {
            // The busy marker is disposed when the using block exits, on the success, null and
            // exception paths alike.
            using (new ExecuteWithIsBusyOnTheCurrentPage(nameof(CheckSupportedApplicationVersionAsync)))
            {
                try
                {
                    var modelToSend = new SupportedVersionRequestModel()
                    {
                        DevicePlatform = _essentialsService.DeviceRuntimePlatform.ToString(),
                        AppVersion = _essentialsService.VersionTracking.CurrentVersion,
                        CountryCode = _userService.CurrentUser?.UserSettingsInstance?.WorkflowRegion ?? "US"
                    };
                    var response = await _webService.SendPostRequest<SupportedVersionRequestModel, SupportedVersionResponseModel>(modelToSend);

                    if (response.IsNotValid())
                    {
                        if (response.Exception == null)
                            return null;
                        // The throw lands in the catch below, so the error is logged and null is
                        // returned instead of propagating to the caller.
                        throw new ServerException(response.Exception);
                    }

                    return response.Model;
                }
                catch (Exception ex)
                {
                    LogService.Log(ex, string.Empty, nameof(CheckSupportedApplicationVersionAsync));
                }

                return null;
            }
        }
    }
}
