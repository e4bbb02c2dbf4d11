/*
 * Shows message popups for permission results and, when a permission is refused, a popup that can
 * open the device settings. Both methods build a MessagePopupInfo, get a new ITextContentPopupView
 * for it from DependencyService, and raise OpenPopupView on the commands bus to display it.
 * HandlePermissionsNotGranted overrides the base class hook, while CheckPermissionAndValidation
 * takes a status the caller already has.
 */
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Services.Contracts;
using Pelvilix.Services;
using VelvaVan.Services.Contracts;
using System.Threading.Tasks;
using Pelvilix.Enums;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using Pelvilix.Data.Models;

namespace VelvaVan.Services.Implementations
{
    public class PermissionsService : Pelvilix.Services.BasePermissionsService<enCustomCommand>, IPermissionsService
    {
        /// <summary>
        /// Returns false only when status is Granted and length is false. Every other case returns
        /// true, with or without a popup. For example, Granted with length true shows the popup and
        /// returns true.
        /// </summary>
        public bool CheckPermissionAndValidation(bool length, enPermissionStatus status, string Title, string message)
        {
            if (status != enPermissionStatus.Granted)
            {
                // When message equals the translated CannotcontinueLabel text, no popup appears,
                // but true is still returned below.
                if (message != _translateExtensionService.Translate("CannotcontinueLabel"))
                {
                    MessagePopupInfo popupInfo = new MessagePopupInfo()
                    {
                        Title = Title,
                        OkText = _translateExtensionService.Translate("csOK", true),
                        Message = message
                    };
                    // NewInstance yields a fresh popup view bound to this popupInfo on each call.
                    var popup = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, popupInfo);
                    _commandsBusService.RaiseCommand(enCommand.OpenPopupView, popup);
                }
                   
                return true;
            }
            else
            {
                if (length) {
                    MessagePopupInfo popupInfo = new MessagePopupInfo()
                    {
                        Title = Title,
                        OkText = _translateExtensionService.Translate("csOK", true),
                        Message = message
                    };
                    var popup = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, popupInfo);
                    _commandsBusService.RaiseCommand(enCommand.OpenPopupView, popup);
                    return true;
                }
         
                else return false;

            }


        }

        /// <summary>
        /// The title and message both insert the enum member's name from ToString. The returned
        /// task completes as soon as the command is raised, not when the user answers.
        /// </summary>
        protected override Task HandlePermissionsNotGranted(enPermissions permissions)
        {

            MessagePopupInfo popupInfo = new MessagePopupInfo()
            {
                Title = string.Format("{0} Permission", permissions.ToString()),
                OkText = _translateExtensionService.Translate("settings_menu.settings"),
                CancelText = _translateExtensionService.Translate("csMaybeLater"),
                Message = string.Format("To upload and download file the {0} permission is required. Please go into Settings and turn on {0} for the app.",permissions.ToString()),
                OkAction = x =>
                {
                    // Only the OK button has an action. No CancelText action is set, so cancelling
                    // just dismisses the popup.
                    _essentialsService.ShowSettingsUI();
                    return Task.CompletedTask;

                }
            };
            var popup = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, popupInfo);
            _commandsBusService.RaiseCommand(enCommand.OpenPopupView, popup);

            return Task.CompletedTask;
        }
    }
}
