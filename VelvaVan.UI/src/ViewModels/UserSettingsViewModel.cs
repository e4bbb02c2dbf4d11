/*
 * Backs a user settings screen. It shows the profile, the build and component versions and a list
 * of workflow countries, and it saves changed pickers when the user leaves. The constructor wires
 * the commands and starts Initialize without waiting for it. Initialize fills the profile fields,
 * the environment picker and Items. Navigation and language changes refill the selected picker
 * values through FillSelectedItems. The back path compares each selection with the first
 * UserSettings entry, persists any difference behind a loading page, and checks the environment
 * picker only when nothing else changed. Shared services and the picker collections come from
 * BaseSettingsViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Core.Models.App.Models;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Core.Settings;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Models;
using VelvaVan.Standard.Models.Contracts;
using VelvaVan.Standard.Models.Web.Responses;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;

// ReSharper disable once CheckNamespace
namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// Settings page view model; each bindable property raises change notification through
    /// SetProperty, and Items is cleared and refilled by Initialize rather than replaced.
    /// </summary>
    public class UserSettingsViewModel : BaseSettingsViewModel
    {
        private string _VersionTxt;
        public string VersionTxt
        {
            get { return _VersionTxt; }
            set { SetProperty(ref _VersionTxt, value); }
        }

        private string _ComponentVersion;
        public string ComponentVersion
        {
            get { return _ComponentVersion; }
            set { SetProperty(ref _ComponentVersion, value); }
        }

        private string _ComponentVersion2;
        public string ComponentVersion2
        {
            get { return _ComponentVersion2; }
            set { SetProperty(ref _ComponentVersion2, value); }
        }

        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { SetProperty(ref _UserName, value); }
        }

        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { SetProperty(ref _Email, value); }
        }

        private string _UserPhoto;
        public string UserPhoto
        {
            get { return _UserPhoto; }
            set { SetProperty(ref _UserPhoto, value); }
        }

        /// <summary>
        /// Workflow countries; at most one entry is meant to be marked IsSelected, and the back
        /// path reads that entry to decide the workflow region.
        /// </summary>
        public ObservableCollection<CountryItemViewModel> Items { get; set; } = new();

        private bool _IsQABuild;
        public bool IsQABuild
        {
            get { return _IsQABuild; }
            set { SetProperty(ref _IsQABuild, value); }
        }

        private bool _IsChangeEnvironmentVisible;
        public bool IsChangeEnvironmentVisible
        {
            get { return _IsChangeEnvironmentVisible; }
            set { SetProperty(ref _IsChangeEnvironmentVisible, value); }
        }

        private bool _IsDeleteAccountOptionVisible;
        public bool IsDeleteAccountOptionVisible
        {
            get { return _IsDeleteAccountOptionVisible; }
            set { SetProperty(ref _IsDeleteAccountOptionVisible, value); }
        }

        /// <summary>
        /// Filled only when IsChangeEnvironmentVisible is true, so on a PROD build it stays empty
        /// and SelectedEnvironment stays null.
        /// </summary>
        public IList<IPickerItemModel> Environments { get; set; } = new List<IPickerItemModel>();

        private PickerItemViewModel<EnvironmentModel> _SelectedEnvironment;
        public PickerItemViewModel<EnvironmentModel> SelectedEnvironment
        {
            get { return _SelectedEnvironment; }
            // Picking an environment also recomputes IsCanMoveNext, and it does so from whether a
            // country is selected, not from the environment value itself.
            set => SetProperty(ref _SelectedEnvironment, value, () =>
            {
                IsCanMoveNext = SelectedCountry != null;
            });
        }

        public UserSettingsViewModel() : base()
        {
            LogoutCommand = new DelegateCommand(nameof(LogoutCommand), ShowLogoutPopup);
            SendLogsCommand = new AsyncCommand(nameof(SendLogsCommand), OnSendLogsCommand);
            PrivacyPolicyCommand = new AsyncCommand(nameof(PrivacyPolicyCommand), OnPrivacyPolicyCommand);
            DataRightsCommand = new AsyncCommand(nameof(DataRightsCommand), OnDataRightsCommand);
            OpenDeleteUserDataPageCommand = new AsyncCommand(nameof(OpenDeleteUserDataPageCommand), OnOpenDeleteUserDataPageCommand);
            SelectWorkflowCommand = new DelegateCommand<CountryItemViewModel>(nameof(SelectWorkflowCommand), OnSelectWorkflowCommand);

            // Started without awaiting, so the constructor returns before the profile and country
            // list are filled; Initialize logs its own exceptions, so none escape here.
            Initialize().SafeFireAndForget();
        }

        public ICommand LogoutCommand { get; }
        public ICommand SendLogsCommand { get; }
        public ICommand PrivacyPolicyCommand { get; }
        public ICommand DataRightsCommand { get; }
        public ICommand SelectWorkflowCommand { get; }
        public ICommand OpenDeleteUserDataPageCommand { get; }

        /// <summary>
        /// Builds a yes/no confirmation popup and hands it to the command bus for display; nothing
        /// is logged out until the user confirms.
        /// </summary>
        private void ShowLogoutPopup()
        {
            try
            {
                var popupInfo = new MessagePopupInfo()
                {
                    Title = _translateExtensionService.Translate("settings_menu.logout"),
                    CancelText = _translateExtensionService.Translate("sharing.modal.no"),
                    OkText = _translateExtensionService.Translate("sharing.modal.yes"),
                    Message = _translateExtensionService.Translate("LogoutConfirmationLabel"),
                    OkAction = (x) =>
                    {
                        // Confirming closes the side panel, moves back one page and then raises
                        // LogOut, in that order, before returning a completed task.
                        _commandsBus.RaiseCommand(enCustomCommand.CloseLeftPanel);
                        _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.MoveBack);
                        _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.LogOut);

                        return Task.CompletedTask;
                    },
                };

                // Resolved as a new instance each time so the popup is built with this call's
                // popupInfo.
                var popup = DependencyService.Instance.Get<ITextContentPopupView>(Pelvilix.Enums.enDependencyFetchTarget.NewInstance, popupInfo);

                _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.ShowCustomControl, popup);
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Opens a support email with two attachments: the analytics service's log file and the
        /// HTTP logger's file; the returned task completes when the email service call does.
        /// </summary>
        private Task OnSendLogsCommand()
        {
            var logfFilePath = DependencyService.Instance.Get<Pelvilix.Services.Contracts.IAnalyticsServiceFileProvider>().FilePath;

            var filesToSend = new List<string> { logfFilePath, HttpLogger.FilePath };

            return _essentialsService.SendEmail("support@mail.example", CommonConstants.Messages.csEmailSupportSubject, CommonConstants.Messages.csEmailSupportBody, filesToSend);
        }

        /// <summary>
        /// Both privacy commands share one user service call and differ only in the isPrivacy flag.
        /// </summary>
        private Task OnPrivacyPolicyCommand()
        {
            return _userService.OpenPrivacyPolicyWebOrDataRightsPage(isPrivacy: true);
        }

        private Task OnDataRightsCommand()
        {
            return _userService.OpenPrivacyPolicyWebOrDataRightsPage(isPrivacy: false);
        }

        /// <summary>
        /// Moves the single selection mark to vm. Unlike OnSelectCommandProtected, tapping an
        /// already selected item keeps it selected. A null argument is ignored.
        /// </summary>
        private void OnSelectWorkflowCommand(CountryItemViewModel vm)
        {
            if (vm is null)
                return;

            var current = Items.FirstOrDefault(x => x.IsSelected);

            if (current != null)
                current.IsSelected = false;

            vm.IsSelected = true;
        }

        private Task OnOpenDeleteUserDataPageCommand()
        {
            return _navigationService.Navigate("csDeleteUserDataView");
        }

        /// <summary>
        /// Fills the page from the current user. It returns early with no user, and any exception
        /// is logged, which leaves the fields filled so far in place.
        /// </summary>
        private async Task Initialize()
        {
            try
            {
                if (_userService.CurrentUser == null)
                    return;

                // The environment picker is offered on every build whose environment is not PROD.
                IsChangeEnvironmentVisible = GlobalSettings.BuildSettingsInformation.Environment != enEnvironmentType.PROD;

                IsQABuild = GlobalSettings.BuildSettingsInformation.Destination == enDestinationType.QACB;

                if (IsChangeEnvironmentVisible)
                {
                    Environments = CommonConstants.Environments()
                        .Select(x => new PickerItemViewModel<EnvironmentModel>(new EnvironmentModel(x.Key.ToString(), x.Value)))
                        .OfType<IPickerItemModel>().ToList();

                    RaisePropertyChanged(nameof(Environments));

                    // Selects the entry matching the stored environment name. When none matches,
                    // it falls back to the second entry, so fewer than two environments throws and
                    // ends Initialize in the catch block.
                    SelectedEnvironment = (PickerItemViewModel<EnvironmentModel>)Environments.FirstOrDefault(x => x.Option == _settingsService.EnvironmentName) ??
                                          (PickerItemViewModel<EnvironmentModel>)Environments.ElementAt(1);
                }

                // A user without a picture gets the named placeholder image resource instead.
                UserPhoto = !string.IsNullOrEmpty(_userService.CurrentUser.Picture)
                    ? _userService.CurrentUser.Picture
                    : "pic_no_image_270px";

                // The profile email wins; when it is empty the email stored in settings is used,
                // or null if the settings service is null.
                Email = !string.IsNullOrEmpty(_userService.CurrentUser.Email)
                    ? _userService.CurrentUser.Email
                    : _settingsService?.UserEmail;

                // Joins version, build and environment, e.g. version 2.1, build 45 and environment
                // QA give "2.1.45-QA".
                VersionTxt = $"{_essentialsService.VersionTracking.CurrentVersion}.{_essentialsService.VersionTracking.CurrentBuild}-{GlobalSettings.Environment}";

                // Which build setting is shown depends on IsJALLALIAVersion; a null setting
                // becomes an empty string.
                ComponentVersion = (IsJALLALIAVersion
                    ? GlobalSettings.BuildSettingsInformation.EJComponentVersion
                    : GlobalSettings.BuildSettingsInformation.FSSComponentVersion) ??
                    $"";

                // The second component version is shown only in the JALLALIA variant. Otherwise it is
                // empty.
                ComponentVersion2 = (IsJALLALIAVersion
                    ? GlobalSettings.BuildSettingsInformation.EJFSSComponentVersion
                    : string.Empty) ??
                    $"";

                // Without a full name, the text before the first '@' of Email is used; a null
                // Email leaves UserName null.
                UserName = !string.IsNullOrWhiteSpace(_userService.CurrentUser.FullName) ?
                    _userService.CurrentUser.FullName :
                    Email?.Split('@').First();

                Items.Clear();

                // Countries come from the local cache and are listed in descending order of name.
                var sCountries = await _domainEntitiesService.GetBaseItemsFromCacheAsync<Country>();
                sCountries.OrderByDescending(x => x.Name).ForEach(x => Items.Add(new CountryItemViewModel(x)));

                // Marks the country whose code matches the first user settings entry's workflow
                // region. First() throws when the user has no settings, which the catch block
                // logs.
                var current = Items.FirstOrDefault(x => x.Model.Code == _userService.CurrentUser.UserSettings.First().WorkflowRegion);
                if (current != null)
                    current.IsSelected = true;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Copies the stored values of the first user settings entry into each picker selection. A
        /// selection becomes null when no picker item matches. Callers must make sure the settings
        /// list is not empty, because First() throws otherwise.
        /// </summary>
        private void FillSelectedItems()
        {
            var userSettings = _userService.CurrentUser.UserSettings.First();
            // The delete account option follows the notesAndAttachments feature flag for the
            // user's workflow region.
            IsDeleteAccountOptionVisible = FeatureSettings.IsFeatureEnabled(userSettings.WorkflowRegion, Core.Models.App.Enums.enFeature.notesAndAttachments.ToString());

            SelectedCountry = Countries.OfType<CountryItemViewModel>().FirstOrDefault(x => x.Model.Code == userSettings.CountryCode);
            SelectedCurrency = Currencies.OfType<PickerItemViewModel<CurrencyModel>>().FirstOrDefault(x => x.Model.Option == userSettings.Currency);
            SelectedLanguage = Languages.OfType<PickerItemViewModel<LanguageResponse>>().FirstOrDefault(x => x.Model.Option == userSettings.Language);
            SelectedTimeZone = TimeZones.OfType<PickerItemViewModel<TimeZoneModel>>().FirstOrDefault(x => x.Model.Option == userSettings.TimeZone);
            SelectedUnit = Units.OfType<PickerItemViewModel<UnitModel>>().FirstOrDefault(x => x.Model.Option == userSettings.Units);
        }

        /// <summary>
        /// Applies a changed environment choice. It does nothing when the picker is hidden, nothing
        /// is selected, or the choice equals the stored name.
        /// </summary>
        private void CheckEnvironmentChanges()
        {
            if (IsChangeEnvironmentVisible && SelectedEnvironment is not null && SelectedEnvironment.Model.Option != _settingsService.EnvironmentName)
            {
                IsBusy = true;

                try
                {
                    // The new name is stored before ReloadEndpoints runs, so the endpoint reload
                    // can use it; the user is then asked to log out and the page moves back.
                    _settingsService.EnvironmentName = SelectedEnvironment.Model.Option;

                    _commandsBus.RaiseCommand(enCustomCommand.CloseLeftPanel);

                    GlobalSettings.ReloadEndpoints();

                    _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.ShowLogoutPopup);

                    _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.MoveBack);
                }
                catch (Exception ex)
                {
                    ex.Log();

                    _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.ShowErrorPopup, ex.Message);
                }
                finally
                {
                    // The busy flag is cleared even when the switch fails and the error popup was
                    // raised.
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Saves a newly picked language and rebuilds the page's pickers and translations, on the
        /// main thread. It returns at once when there is no user, no settings entry or no selected
        /// language.
        /// </summary>
        protected override Task OnLanguageChangedProtected()
        {
            var user = _userService.CurrentUser;
            // Read before the guard, but it is only used inside the lambda, which runs after the
            // guard has ensured a settings entry exists.
            var userSettings = user?.UserSettings?.FirstOrDefault();

            if (user is null || user.UserSettings is null || !user.UserSettings.Any() || SelectedLanguage is null)
                return Task.CompletedTask;

            return _essentialsService.ExecuteInMainThread(async () =>
            {
                if (SelectedLanguage.Model.Language != userSettings.Language)
                {
                    try
                    {
                        // Closes the modal that is currently open before the loading page is
                        // pushed.
                        await _navigationService.PopModalAsync();

                        IsBusy = true;

                        _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.ShowCustomLoader);

                        // Shows the loading page and saves the language at the same time; both
                        // must finish before the pickers are refilled in the new language.
                        await Task.WhenAll(new[] { _navigationService.NavigateModal("csLoadingPage"), _userService.UpdateUserSettings(SelectedLanguage.Model.Language) });

                        // Pickers are refilled first so FillSelectedItems can match the stored
                        // values against the new items, and then the titles are translated.
                        await FillSettingsItems();
                        FillSelectedItems();
                        UpdateTranslationsProtected();
                    }
                    catch (Exception ex)
                    {
                        ex.Log();

                        _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.ShowErrorPopup, ex.Message);
                    }
                    finally
                    {
                        IsBusy = false;
                        _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.HideCustomLoader);

                        // Closes the loading page on both success and failure.
                        await _navigationService.PopModalAsync();
                    }
                }
            });
        }

        /// <summary>
        /// Runs the base back handling and then the same save path as the back command; any failure
        /// is only logged.
        /// </summary>
        protected override async Task OnBackButtonPressed()
        {
            try
            {
                await base.OnBackButtonPressed();

                await OnBackCommandProtected();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Saves changed settings when leaving the page. Each picker is compared with the first
        /// user settings entry, and only non-null selections that differ are copied into it.
        /// </summary>
        protected override async Task OnBackCommandProtected()
        {
            IsBusy = true;
            var isLoadingPageShown = false;

            try
            {
                await base.OnBackCommandProtected();

                var user = _userService.CurrentUser;

                if (user == null)
                    return;

                var subscribtion = user.UserSubscribtionInstance;

                // Null when no workflow item is selected, which is possible because
                // OnSelectCommandProtected can deselect the only selected item; the region then
                // stays as it is and the other settings are still saved.
                var selected = (Items.FirstOrDefault(x => x.IsSelected)?.Model as Country);

                // This entry object is modified in place and then persisted, so the user object
                // already holds the new values before the save calls run.
                var userSettings = user.UserSettings.First();

                var isWorkflowRegionTypeChanged = false;

                var hasChanges = false;
                if (selected != null && selected.Code != userSettings.WorkflowRegion)
                {
                    isWorkflowRegionTypeChanged = true;
                    userSettings.WorkflowRegion = selected.Code;
                    hasChanges = true;
                }

                if (SelectedCountry != null && userSettings.CountryCode != SelectedCountry.Model.Code)
                {
                    userSettings.CountryCode = SelectedCountry.Model.Code;
                    hasChanges = true;
                }

                if (SelectedTimeZone != null && userSettings.TimeZone != SelectedTimeZone.Model.Option)
                {
                    userSettings.TimeZone = SelectedTimeZone.Model.Option;
                    hasChanges = true;
                }

                if (SelectedUnit != null && userSettings.Units != SelectedUnit.Model.Option)
                {
                    userSettings.Units = SelectedUnit.Model.Option;
                    hasChanges = true;
                }

                if (SelectedCurrency != null && userSettings.Currency != SelectedCurrency.Model.Option)
                {
                    userSettings.Currency = SelectedCurrency.Model.Option;
                    hasChanges = true;
                }

                // A changed workflow region always counts as a change.
                hasChanges |= isWorkflowRegionTypeChanged;

                if (hasChanges)
                {
                    // isLoadingPageShown is set right after the loading page opens so the catch
                    // block knows whether to close it.
                    await _navigationService.NavigateModal("csLoadingPage");
                    isLoadingPageShown = true;

                    // The settings and subscription entities are stored locally first, then the
                    // user settings are sent through the user service.
                    await _domainEntitiesService.UpdateItemAsync(userSettings);
                    await _domainEntitiesService.UpdateItemAsync(subscribtion);
                    await _userService.UpdateUserSettings(userSettings);

                    if (isWorkflowRegionTypeChanged)
                    {
                        // A new workflow region ends the session; the loading page is not popped
                        // on this path.
                        _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.LogOut);

                        return;
                    }
                    else
                    {
                        await _navigationService.PopModalAsync();

                        return;
                    }
                }

                // Reached only when no setting changed, because both save paths return earlier; an
                // environment switch is therefore not applied together with other changes.
                CheckEnvironmentChanges();
            }
            catch (Exception ex)
            {
                ex.Log();

                // A save that throws still takes the loading page away.
                if (isLoadingPageShown)
                    await _navigationService.PopModalAsync();
            }
            finally
            {
                // IsBusy is cleared on every path, including the early returns.
                IsBusy = false;
            }
        }

        /// <summary>
        /// On each navigation to the page, resets the picker selections from the stored settings
        /// and translates the titles; a user without settings skips both.
        /// </summary>
        protected override async Task OnNavigatedProtected(object p)
        {
            try
            {
                await base.OnNavigatedProtected(p);

                if (_userService.CurrentUser is null || !_userService.CurrentUser.UserSettings.Any())
                    return;

                FillSelectedItems();

                UpdateTranslationsProtected();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Toggles the tapped item: a selected item is deselected, otherwise every Items entry is
        /// cleared and the tapped one is selected, so at most one remains selected.
        /// </summary>
        protected override Task OnSelectCommandProtected(object p)
        {
            try
            {
                if (p is Pelvilix.MVVM.ViewModels.BaseViewModel vm)
                {
                    if (vm.IsSelected)
                        vm.IsSelected = false;
                    else
                    {
                        Items.ForEach(x => x.IsSelected = false);
                        vm.IsSelected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets the page title and subtitle to the labels for the component versions; it does
        /// nothing until the user service is available.
        /// </summary>
        protected override void UpdateTranslationsProtected()
        {
            if (_userService == null)
                return;

            // The JALLALIA variant shows two component versions, so the subtitle carries the second
            // label.
            Title = _translateExtensionService.Translate(IsJALLALIAVersion ? "csEngineeringJudgementComponentVersion" : "csFirestopSelectorComponentVersion");

            // Outside the JALLALIA variant the subtitle is empty, matching the empty
            // ComponentVersion2.
            SubTitle = IsJALLALIAVersion ? _translateExtensionService.Translate("csFirestopSelectorComponentVersion") : string.Empty;
        }
    }
}
