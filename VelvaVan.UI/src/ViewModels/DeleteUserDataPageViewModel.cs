/*
 * Drives two data-deletion prompts entirely through popups raised on the commands bus. Each
 * command shows a confirmation popup whose OK action shows a second, result popup. OK on the FS
 * result popup runs BackCommand. OK on the all-data result popup runs BackCommand and then raises
 * GoToHome. Every text is a translation key resolved at the moment the popup is built.
 */
using Pelvilix.Data.Models;
using System.Windows.Input;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;

namespace VelvaVan.UI.ViewModels
{
    public class DeleteUserDataPageViewModel : BaseApplicationViewModel
    {
        #region Constructor

        public DeleteUserDataPageViewModel()
        {
            // Plain DelegateCommands are enough here, because each handler only raises a bus
            // command and returns.
            DeleteMyFSDataCommand = new DelegateCommand(nameof(DeleteMyFSDataCommand), OnDeleteMyFSDataCommand);            
            DeleteAllMyEltezaDataCommand = new DelegateCommand(nameof(DeleteAllMyEltezaDataCommand), OnDeleteAllMyEltezaDataCommand);            
        }
        #endregion       
        #region Commands        
        #region Command: DeleteMyFSDataCommand
        public ICommand DeleteMyFSDataCommand { get; }
        void OnDeleteMyFSDataCommand()
        {
            // The popup view is resolved as the global instance and passed together with its
            // MessagePopupInfo. Choosing OK calls OnOkOnDeleteMyFSDataCommand, and CancelText
            // supplies the cancel label.
            _commandsBus.RaiseCommand(enCommand.ShowDialogContentPopup, _dependencyService.Get<ITextContentPopupView>(enDependencyFetchTarget.GlobalInstance, 
                new MessagePopupInfo
                {
                    Title = _translateExtensionService.Translate("fs_mobile.delet_fs_confirm"),
                    CancelText = _translateExtensionService.Translate("dashboard.projects-navigation.modals.cancel"),
                    OkText = _translateExtensionService.Translate("fs_mobile.delete_data"),
                    Message = _translateExtensionService.Translate("fs_mobile.action_can_not_undone"),
                    OkAction = OnOkOnDeleteMyFSDataCommand
                }));                
        }          
        /// <summary>
        /// Ignores arg and returns a completed task right after raising the result popup. That
        /// popup sets no CancelText, only an OK label.
        /// </summary>
        System.Threading.Tasks.Task OnOkOnDeleteMyFSDataCommand(object arg)
        {
            _commandsBus.RaiseCommand(enCommand.ShowDialogContentPopup, _dependencyService.Get<ITextContentPopupView>(enDependencyFetchTarget.GlobalInstance,
                new MessagePopupInfo
                {
                    Title = _translateExtensionService.Translate("fs_mobile.delete_data_success"),
                    OkText = _translateExtensionService.Translate("csOK"),
                    Message = _translateExtensionService.Translate("fs_mobile.uninstall_to_complete"),
                    OkAction = async (x)=>
                    {
                        // OK on the result popup leaves this page through BackCommand.
                        await BackCommand.ExecuteAsync();
                    }
                }));

            return System.Threading.Tasks.Task.CompletedTask;
        }
        #endregion
        #region Command:DeleteAllMyEltezaDataCommand
        public ICommand DeleteAllMyEltezaDataCommand { get; }
        void OnDeleteAllMyEltezaDataCommand()
        {
            // The translated title has a question mark appended after translation, not inside the
            // translated text.
            _commandsBus.RaiseCommand(enCommand.ShowDialogContentPopup, _dependencyService.Get<ITextContentPopupView>(enDependencyFetchTarget.GlobalInstance,
                new MessagePopupInfo
                {
                    Title = _translateExtensionService.Translate("fs_mobile.delete_all_elteza_data")+"?",
                    CancelText = _translateExtensionService.Translate("dashboard.projects-navigation.modals.cancel"),
                    OkText = _translateExtensionService.Translate("fs_mobile.delete_data"),
                    Message = _translateExtensionService.Translate("fs_mobile.action_can_not_undone"),
                    OkAction = OnOkOnDeleteAllMyFSDataCommand
                }));
        }
        /// <summary>
        /// Despite its name, this is the OK action of the all-data confirmation in
        /// OnDeleteAllMyEltezaDataCommand.
        /// </summary>
        System.Threading.Tasks.Task OnOkOnDeleteAllMyFSDataCommand(object arg)
        {
            _commandsBus.RaiseCommand(enCommand.ShowDialogContentPopup, _dependencyService.Get<ITextContentPopupView>(enDependencyFetchTarget.GlobalInstance,
                new MessagePopupInfo
                {
                    Title = _translateExtensionService.Translate("fs_mobile.delete_request_submitted_succesfully"),
                    OkText = _translateExtensionService.Translate("csOK"),
                    Message = _translateExtensionService.Translate("fs_mobile.deletion_process_description"),
                    OkAction = async (x)=>
                    {
                        // Pops this page first, then raises GoToHome so the rest of the stack
                        // closes as well.
                        await BackCommand.ExecuteAsync();
                        // Close all stack wiwndows and show the dashboard screen
                        _commandsBus.RaiseCommand(enCommand.GoToHome, null);
                    }
                }));

            return System.Threading.Tasks.Task.CompletedTask;
        }
        #endregion
        #endregion
    }
}
