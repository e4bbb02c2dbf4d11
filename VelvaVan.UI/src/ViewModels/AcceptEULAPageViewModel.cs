/*
 * Runs the step where the user accepts the EULA and privacy policy. It reads the pending settings
 * that BeforeStartSettingsPageViewModel stored in _settingsService.UserSettingsDuringEULA, posts
 * the acceptance, closes the two modal pages, copies the tracking choice into those settings and
 * saves them. If the save succeeds it opens the workflow region page. The other two commands only
 * open the EULA document or the privacy page.
 */
using VelvaVan.Core.Models.App.Enums;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Pelvilix;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;

namespace VelvaVan.UI.ViewModels
{
    public class AcceptEULAPageViewModel : BaseApplicationViewModel
    {
        public bool IsAcceptPolicy
        {
            get { return _IsAcceptPolicy; }
            set { SetProperty(ref _IsAcceptPolicy, value); }
        }

        /// <summary>
        /// Defaults to true, so tracking stays on unless the user clears it; OnAcceptCommand copies
        /// this value into UserSettings.IsTracked.
        /// </summary>
        bool _IsAcceptPolicy = true;


        public AcceptEULAPageViewModel()
        {
            AcceptCommand = new AsyncCommand(nameof(AcceptCommand), OnAcceptCommand);
            OpenEULADocumentCommand = new AsyncCommand(nameof(OpenEULADocumentCommand), OnOpenEULADocumentCommand);
            OpenPrivacyPolicyWebPageCommand = new AsyncCommand(nameof(OpenPrivacyPolicyWebPageCommand), OnOpenPrivacyPolicyWebPageCommand);
        }

        public ICommand AcceptCommand { get; private set; }
        public ICommand OpenEULADocumentCommand { get; private set; }
        public ICommand OpenPrivacyPolicyWebPageCommand { get; private set; }


        async Task OnAcceptCommand()
        {
            IsBusy = true;

            try
            {
                // Отправляем ответ на сервер с подтверждением согласия
                await _userService.PostUserDecision(_settingsService.UserSettingsDuringEULA, enUserDecisionAgreement.EULAAndPrivacyPolicy, enUserDecisionAction.Accepted);

                // The settings page opened this page modally, so this first pop closes the EULA
                // page itself.
                await _navigationService.PopModalAsync();

                // Убираем BeforeStartSettingsPageViewModel
                await _navigationService.PopModalAsync();


                // The pending settings are read, changed and assigned back, so the service holds
                // the IsTracked choice before UpdateUserSettings reads the same property.
                var userSettings = _settingsService.UserSettingsDuringEULA;
                userSettings.IsTracked = IsAcceptPolicy;
                _settingsService.UserSettingsDuringEULA = userSettings;


                // If the update returns false, nothing follows: the modal pages are already closed
                // and no region page opens.
                if ( await _userService.UpdateUserSettings(_settingsService.UserSettingsDuringEULA))
                    await _navigationService.NavigateModal("csSelectWorkflowRegionPage", null);
            }
            catch (Exception ex) 
            {
                // Any failure from posting, popping or updating ends up here. It is logged and
                // shown as an alert with the exception message, and the finally block clears
                // IsBusy.
                LogService.Log(ex);

                _commandsBus.RaiseCommand(enCommand.ShowMessageAlertByMessage, ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }
        async Task OnOpenEULADocumentCommand()
        {
            // Keeps the busy indicator up while the document opens.
            IsBusy = true;
            await _userService.OpenEULADocument();
            IsBusy = false;
        }
        async Task OnOpenPrivacyPolicyWebPageCommand()
        {
            await _userService.OpenPrivacyPolicyWebOrDataRightsPage(true);
        }

        protected override Task OnBackCommand()
        {
            // Back closes the page without posting any decision.
            return _navigationService.PopModalAsync();
        }
    }
}
