/*
 * Backs a contact lookup screen. Each edit of SearchEmail checks the text, and the search command
 * runs two user-service lookups at once for that address in the current user's market country.
 * Contacts from the first lookup become suggestion items in UsersData. The second lookup decides
 * whether a not-registered note appears once a suggestion is picked, and MessageType carries that
 * outcome from search to selection. Picking a suggestion fills ContactName and CompanyName, which
 * enables the use button; the use command passes the pick to the command received at navigation
 * and then goes back.
 */
using VelvaVan.Core.Models;
using VelvaVan.Core.Models.App;
using VelvaVan.Core.Models.Web.Responses;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;

namespace VelvaVan.UI.ViewModels
{
    public class CCMSContactDetailsViewModel : BaseApplicationViewModel
    {

        public CCMSContactDetailsViewModel()
        {

            UseCommand = new AsyncCommand("UseCommand", OnUseCommand);
            SearchCommand = new AsyncCommand("SearchCommand", OnSearchCommand);
        }

        #region Private fields

        private string _SearchEmail = string.Empty;
        private string _ErrorMsg;
        private Color _ErrorMsgColor;
        private bool _IsErrorMsgVisible;
        private bool _IsUseButtonEnable;
        private bool _IsUserSuggestionListVisible;
        private List<CCMSContactDetailsModel> _CCMSContactDetails = new List<CCMSContactDetailsModel>();
        private UserSuggestionViewModel _SelectedUserSuggestionViewModel;
        /// <summary>
        /// Full set of suggestions from the last lookup; UsersData is the subset bound for display,
        /// and the two are cleared and refilled together.
        /// </summary>
        private List<UserSuggestionViewModel> _SourceUsersData = new List<UserSuggestionViewModel>();
        private bool _IsContactDetailsPickerVisible;
        private string _CompanyName = string.Empty;
        private string _ContactName = string.Empty;
        private bool _SelectedUser;
        private string _EmailValidationMessage;
        #endregion

        public string SearchEmail
        {
            get => _SearchEmail;
            // OnSearchTextChanged is passed as SetProperty's callback, so typing only checks the
            // address; lookups wait for SearchCommand.
            set => SetProperty(ref _SearchEmail, value, nameof(SearchEmail), OnSearchTextChanged);
        }

        public string ErrorMsg
        {
            get => _ErrorMsg;
            set => SetProperty(ref _ErrorMsg, value);
        }

        public Color ErrorMsgColor
        {
            get => _ErrorMsgColor;
            set => SetProperty(ref _ErrorMsgColor, value);
        }
        /**
         * Error message visibility boolean
         * @param boolean IsErrorMsgVisible
         * @return
         */
        public bool IsErrorMsgVisible
        {
            get => _IsErrorMsgVisible;
            set => SetProperty(ref _IsErrorMsgVisible, value);
        }

        public bool IsUseButtonEnable
        {
            get => _IsUseButtonEnable;
            set => SetProperty(ref _IsUseButtonEnable, value);
        }

        public bool IsUserSuggestionListVisible
        {
            get => _IsUserSuggestionListVisible;
            set
            {
                SetProperty(ref _IsUserSuggestionListVisible, value);
                // Showing the suggestion list hides any error text so the two are not shown
                // together; hiding the list leaves the error state as it is.
                if (IsUserSuggestionListVisible)
                {
                    IsErrorMsgVisible = false;
                }
            }
        }

        public List<CCMSContactDetailsModel> CCMSContactDetails
        {
            get => _CCMSContactDetails;
            set => SetProperty(ref _CCMSContactDetails, value);
        }

        public List<UserSuggestionViewModel> SourceUsersData
        {
            get => _SourceUsersData;
            set => SetProperty(ref _SourceUsersData, value);
        }

        public ObservableCollection<UserSuggestionViewModel> UsersData { get; set; } = new ObservableCollection<UserSuggestionViewModel>();

        public UserSuggestionViewModel SelectedUserSuggestionViewModel
        {
            get => _SelectedUserSuggestionViewModel;
            set => SetProperty(ref _SelectedUserSuggestionViewModel, value);
        }

        public bool IsContactDetailsPickerVisible
        {
            get => _IsContactDetailsPickerVisible;
            set => SetProperty(ref _IsContactDetailsPickerVisible, value);
        }
        public string CompanyName
        {
            get => _CompanyName;
            set
            {
                SetProperty(ref _CompanyName, value);
                // The use button follows whether a company name is present; CompanyName is set
                // from the picked suggestion in CreateCCMSContactDetailsList.
                IsUseButtonEnable = !string.IsNullOrEmpty(CompanyName);
            }
        }
        public string ContactName
        {
            get => _ContactName;
            set => SetProperty(ref _ContactName, value);
        }

        public bool SelectedUser
        {
            get => _SelectedUser;
            set => SetProperty(ref _SelectedUser, value);
        }

        public string EmailValidationMessage
        {
            get => _EmailValidationMessage;
            set => SetProperty(ref _EmailValidationMessage, value);
        }

        /// <summary>
        /// Outcome of the last search, read in OnSelectCommandProtected to decide whether to show
        /// the not-registered note.
        /// </summary>
        public enMessageType MessageType { get; set; }

        /// <summary>
        /// Set from the navigation parameter in OnNavigatedProtected; if that parameter was not an
        /// ICommand it is null, and OnUseCommand then only navigates back.
        /// </summary>
        public ICommand UseEmailCommand { get; set; }
        public ICommand UseCommand { get; }
        public ICommand SearchCommand { get; }

        private Task OnUseCommand()
        {
            // With no selection, the use command still navigates back but hands nothing over.
            if (SelectedUserSuggestionViewModel != null)
            {
                UseEmailCommand?.Execute(SelectedUserSuggestionViewModel);
            }
            base.OnBackCommand();
            return Task.CompletedTask;
        }


        protected override Task OnBackCommand()
        {
            return base.OnBackCommand();
        }

        private async Task OnSearchCommand()
        {
            // Both lookups receive this lowercased address.
            string searchText = SearchEmail.ToLowerInvariant();

            // Empty or malformed input does nothing here, because OnSearchTextChanged has already
            // set the validation message.
            if (!string.IsNullOrEmpty(searchText) && IsEmail(searchText))
            {
                EmailValidationMessage = string.Empty;
                IsLoading = true;
                // Hides stale suggestions while the new lookups run.
                IsUserSuggestionListVisible = false;
                string country = _userService.CurrentUser.MarketOriginalCountry;
                // Both lookups start before either is awaited, so they run at the same time;
                // WhenAll waits for both, and the two awaits after it only read the finished
                // results.
                var taskCCMSLookup = _userService.UserCCMSLookup(searchText, country);
                var taskIDMLookup = _userService.UserIDMLookup(searchText, country);

                await Task.WhenAll(taskCCMSLookup, taskIDMLookup);
                var ccmsResponse = await taskCCMSLookup;
                var idmResponse = await taskIDMLookup;

                // If either response is null, messages and suggestions stay as they are and only
                // the loading flag is cleared.
                if (ccmsResponse != null && idmResponse != null)
                {
                    // No CCMS contacts gives a red alert and hides the picker. Contacts with no
                    // IDM users shows the suggestions and stores Error, so a later pick shows the
                    // gray not-registered note. If both lookups return data, messages are hidden
                    // before the suggestions are rebuilt.
                    if (ccmsResponse.Model == null || ccmsResponse.Model.Data == null || ccmsResponse.Model.Data?.Length == 0)
                    {
                        MessageType = enMessageType.Alert;
                        ShowMessage("details.form.error.contact_not_found", enMessageType.Alert);
                    }
                    else if (idmResponse.Model == null || idmResponse.Model.Users == null || idmResponse.Model.Users.Length == 0)
                    {
                        MessageType = enMessageType.Error;
                        GetUserSuggessation(ccmsResponse.Model);
                    }
                    else
                    {
                        MessageType = enMessageType.Notification;
                        HideMessage();
                        GetUserSuggessation(ccmsResponse.Model);
                    }
                }
                IsLoading = false;
            }
        }

        private void OnSearchTextChanged()
        {
            string searchValue = SearchEmail.ToLowerInvariant();

            // Empty input gets the required-field text, and any other non-matching text gets the
            // invalid-address text. HideMessage also hides the picker and the suggestion list. A
            // valid address leaves EmailValidationMessage unchanged here; a search clears it.
            if (string.IsNullOrEmpty(searchValue) || !IsEmail(searchValue))
            {
                EmailValidationMessage = _translateExtensionService.Translate(string.IsNullOrWhiteSpace(searchValue) ? "EmailRequired" : "ej.create.error.email_address", false, false);
                HideMessage();
            }

        }

        private void FilterUserSuggestionList(string searchText)
        {
            if (string.IsNullOrEmpty(searchText))
            {
                IsUserSuggestionListVisible = true;
                searchText = string.Empty;
            }

            if (!IsEmail(searchText))
            {
                IsUserSuggestionListVisible = true;
            }

            searchText = searchText.ToLowerInvariant();
            var getFilterUserSuggestionList = SourceUsersData.Where(value => value.Email.ToLowerInvariant().Contains(searchText)).ToList();

            if (string.IsNullOrWhiteSpace(searchText))
            {
                getFilterUserSuggestionList = SourceUsersData.ToList();
            }
            foreach (var value in SourceUsersData)
            {
                // Entries are matched by exact, case-sensitive Email, so sources sharing an email
                // are kept or removed together.
                if (!getFilterUserSuggestionList.Any(e => e.Email.Equals(value.Email)))
                {
                    UsersData.Remove(value);
                }
                else
                {
                    if (!UsersData.Contains(value))
                    {
                        UsersData.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the picker with the chosen contact's name and company; setting CompanyName on the
        /// main thread also updates IsUseButtonEnable.
        /// </summary>
        private void CreateCCMSContactDetailsList(UserSuggestionViewModel userSuggestionViewModel)
        {
            IsContactDetailsPickerVisible = true;
            Device.BeginInvokeOnMainThread(() =>
            {
                ContactName = userSuggestionViewModel.DisplayName;
                CompanyName = userSuggestionViewModel.CompanyName;
            });
        }

        /**
         * Create a list of contact and accounts. 
         * @param CCMSModel ccmsModel
         */
        private void GetUserSuggessation(CCMSModel ccmsModel)
        {
            // Both lists are cleared right away, before the rebuild is queued on the main thread.
            SourceUsersData.Clear();
            UsersData.Clear();
            Device.BeginInvokeOnMainThread(() =>
            {
                foreach (var contact in ccmsModel.Data)
                {
                    // Each contact gives at most one suggestion, built from its first works-for
                    // account, and contacts with no account are skipped. The phone falls back to
                    // the account's mobile number when the phone number is null or empty.
                    if (contact.WorksForAccounts.Data.FirstOrDefault() == null) continue;
                    var item = new UserSuggestionViewModel
                    {
                        Email = contact.WorksForAccounts.Data.FirstOrDefault().CommunicationEmailAddress,
                        FirstName = contact.FirstName,
                        LastName = contact.LastName,
                        DisplayName = contact.FirstName + " " + contact.LastName,
                        CompanyName = contact.WorksForAccounts.Data.FirstOrDefault().Account.Data.Name1,
                        PhoneNumber = !string.IsNullOrEmpty(contact.WorksForAccounts.Data.FirstOrDefault().Account.Data.CommunicationPhoneNumber) ? contact.WorksForAccounts.Data.FirstOrDefault().Account.Data.CommunicationPhoneNumber : contact.WorksForAccounts.Data.FirstOrDefault().Account.Data.CommunicationMobileNumber,
                        AddressCountry = contact.WorksForAccounts.Data.FirstOrDefault().Account.Data.AddressCountry
                    };

                    UsersData.Add(item);
                    SourceUsersData.Add(item);
                }
                if (UsersData != null)
                {
                    IsUserSuggestionListVisible = true;
                }
                FilterUserSuggestionList(SearchEmail.ToLowerInvariant());
            });
        }

        private void ShowMessage(string message, enMessageType messageType)
        {
            // Error shows gray text and keeps the picker visible, and Alert shows red text and
            // hides it. Other types leave the color and picker unchanged, and the key is always
            // translated for display.
            if (messageType == enMessageType.Error)
            {
                ErrorMsgColor = Color.Gray;
                IsContactDetailsPickerVisible = true;
            }
            else if (messageType == enMessageType.Alert)
            {
                ErrorMsgColor = Color.Red;
                IsContactDetailsPickerVisible = false;
            }
            ErrorMsg = _translateExtensionService.Translate(message, false, false);
            IsErrorMsgVisible = true;
        }


        private void HideMessage()
        {
            IsErrorMsgVisible = false;
            IsContactDetailsPickerVisible = false;
            IsUserSuggestionListVisible = false;
        }

        private bool IsEmail(string email)
        {
            try
            {
                return Regex.Match(email, "^\\w+([-+.']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*$").Success;
            }
            catch
            {
                return false;
            }
        }

        protected override async Task OnNavigatedProtected(object p)
        {
            // The navigation parameter is kept as the command that receives the chosen suggestion.
            UseEmailCommand = p as ICommand;
            await Task.CompletedTask;
        }


        private async Task GetUserSuggessation()
        {
            string searchText = SearchEmail.ToLowerInvariant();
            // This overload serves partial text and returns early once the text is a full address.
            // Otherwise it rebuilds both lists from the suggestion service's results (email,
            // country and names) and filters them as above.
            if (IsEmail(searchText))
            {
                return;
            }
            var userSearchResponse = await _userService.GetUserSuggestion(searchText, _userService.CurrentUser.MarketOriginalCountry);
            SourceUsersData.Clear();
            UsersData.Clear();
            Device.BeginInvokeOnMainThread(() =>
            {
                userSearchResponse.Model.ForEach(e =>
                {
                    var item = new UserSuggestionViewModel
                    {
                        Email = e.email,
                        CountryOfResidence = e.countryOfResidence,
                        FirstName = e.firstName,
                        LastName = e.lastName,
                        DisplayName = e.firstName + " " + e.lastName
                    };

                    UsersData.Add(item);
                    SourceUsersData.Add(item);
                });
                if (UsersData != null)
                {
                    IsUserSuggestionListVisible = true;
                }
                FilterUserSuggestionList(SearchEmail.ToLowerInvariant());
            });
        }

        protected override Task OnSelectCommandProtected(object p)
        {

            // Only suggestion items are handled here; any other parameter goes straight to the
            // base.
            if (p is UserSuggestionViewModel userSuggestionViewModel)
            {
                IsUserSuggestionListVisible = false;
                SelectedUserSuggestionViewModel = userSuggestionViewModel;
                CreateCCMSContactDetailsList(userSuggestionViewModel);

                // Error was stored by a search where IDM found no users, so the not-registered
                // note appears only now, once a contact is chosen.
                if (MessageType == enMessageType.Error)
                {
                    ShowMessage("details.form.error.contact_not_registered", enMessageType.Error);
                }
            }
            return base.OnSelectCommandProtected(p);
        }
    }
}
