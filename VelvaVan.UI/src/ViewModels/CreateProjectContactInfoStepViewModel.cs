/*
 * Backs the contact step of the project creation stepper: it holds the contact email, person,
 * phone and phone country code, and keeps validity flags and messages for them. The email setter
 * validates at once and, for internal users, starts a lookup that fills the person and clears the
 * phone. Picking a suggestion from the contact search page fills all fields through
 * OnSetContactDetailsCommand. _suggestionVersion lets the pick win over a lookup that finishes
 * later. Validate, called by the stepper, combines the flags into IsValid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Pelvilix.Data.Extensions;
using Pelvilix.Extensions;
using Pelvilix.MVVM;
using Pelvilix.MVVM.Commands;
using System.Windows.Input;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Pelvilix.Enums;
using VelvaVan.Standard.Models.Contracts;
using VelvaVan.Standard.Models.Web.Responses.User;

namespace VelvaVan.UI.ViewModels
{
    public class CreateProjectContactInfoStepViewModel : BaseValidatableStepperItemViewModel
    {
        private bool _IsInternalUser;
        public bool IsInternalUser
        {
            get => _IsInternalUser;
            set => SetProperty(ref _IsInternalUser, value);
        }

        private string _contactPerson = string.Empty;
        public string ContactPerson
        {
            get => _contactPerson;
            set => SetPropertyWith(ref _contactPerson, value);
        }

        private string _contactEmail = string.Empty;
        public string ContactEmail
        {
            get => _contactEmail;
            set
            {
                // Null and unchanged values are ignored, so setting the same email again starts
                // neither validation nor a lookup.
                if (value == null || _contactEmail.Equals(value))
                    return;
                SetProperty(ref _contactEmail, value);

               // The setter returns before the lookup finishes; errors are caught and reported
               // inside ValidateEmailAndPopulateContactPerson.
               ValidateEmailAndPopulateContactPerson().SafeFireAndForget();
           }
        }
        private CountryItemViewModel _SelectedCountryPhone;
        public CountryItemViewModel SelectedCountryPhone
        {
            get => _SelectedCountryPhone;
            set => SetProperty(ref _SelectedCountryPhone, value);
        }

        private List<IPickerItemModel> _CountryPhoneCodes;
        public List<IPickerItemModel> CountryPhoneCodes
        {
            get => _CountryPhoneCodes;
            set => SetProperty(ref _CountryPhoneCodes, value);
        }

        private CountryPhoneCodesItemViewModel _SelectedCountryPhoneCode;
        public CountryPhoneCodesItemViewModel SelectedCountryPhoneCode
        {
            get => _SelectedCountryPhoneCode;
            set => SetProperty(ref _SelectedCountryPhoneCode, value);
        }

        private string _contactPhone = string.Empty;
        public string ContactPhone
        {
            // The getter trims but the setter compares the raw value, so "555 " after "555" still
            // counts as a change and revalidates.
            get => _contactPhone?.Trim();
            set
            {
                if (value == null || _contactPhone.Equals(value))
                    return;
                SetProperty(ref _contactPhone, value);
                ValidatePhoneNumber();
            }
        }

        private bool _WasVisitedPhone;
        public bool WasVisitedPhone
        {
            get => _WasVisitedPhone;
            // Also raises IsValidPhone so bindings that depend on both values refresh when the
            // visited state changes.
            set => SetPropertyWith(ref _WasVisitedPhone, value).RaisePropertyChanged(nameof(IsValidPhone));
        }

        private bool _WasVisitedCountryPhoneCode;
        public bool WasVisitedCountryPhoneCode
        {
            get => _WasVisitedCountryPhoneCode;
            set => SetPropertyWith(ref _WasVisitedCountryPhoneCode, value).RaisePropertyChanged(nameof(IsValidCountryPhoneCode));
        }

        private bool _IsValidEmail = true;
        public bool IsValidEmail
        {
            get => _IsValidEmail;
            set => SetProperty(ref _IsValidEmail, value);
        }

        private bool _IsValidPhone = true;
        public bool IsValidPhone
        {
            get => _IsValidPhone;
            set => SetProperty(ref _IsValidPhone, value);
        }

        private bool _IsValidCountryPhoneCode = true;
        public bool IsValidCountryPhoneCode
        {
            get => _IsValidCountryPhoneCode;
            set => SetProperty(ref _IsValidCountryPhoneCode, value);
        }

        private string _EmailValidationMessage;

        public string EmailValidationMessage
        {
            get { return _EmailValidationMessage; }
            set { SetProperty(ref _EmailValidationMessage, value); }
        }

        private string _ContactPhoneValidationMessage;
        public string ContactPhoneValidationMessage
        {
            get { return _ContactPhoneValidationMessage; }
            set { SetProperty(ref _ContactPhoneValidationMessage, value); }
        }


        public string Company { get; internal set; }

        public string CountryPhoneCodeValidationMessage => _translateExtensionService.Translate("ej.create.error.generic.required");

        public string CountryPhoneCodeLabel => _translateExtensionService.Translate("ej.create.country_phone_code");

        /// <summary>
        /// IsValid starts true. External users get their own email filled in here, before the page
        /// is navigated to.
        /// </summary>
        public CreateProjectContactInfoStepViewModel()
        {
            IsValid = true;
            FillExternalUserData();
            SearchCCMSContactDetailsViewModelCommand = new DelegateCommand(nameof(SearchCCMSContactDetailsViewModelCommand), async () => await OnSearchCCMSContactDetailsViewModelCommand());
        }

        public ICommand SearchCCMSContactDetailsViewModelCommand { get; }

        /// <summary>
        /// Each read builds a new command instance; it is handed to the contact search page as a
        /// navigation argument.
        /// </summary>
        public ICommand SetContactDetailsCommand => new AsyncCommand<object>(nameof(SetContactDetailsCommand), OnSetContactDetailsCommand);

        /// <summary>
        /// Extension hook run after a suggestion is applied; it does nothing here.
        /// </summary>
        protected Task OnSetContactDetailsCommandProtected(object p)
        {
            return Task.CompletedTask;
        }

        private async Task OnSearchCCMSContactDetailsViewModelCommand()
        {
            await _navigationService.Navigate("csCCMSContactDetailsView", SetContactDetailsCommand, true);
        }

        /// <summary>
        /// Counts applied suggestions. PopulateInfoByUserEmail compares it before and after its
        /// await to tell whether a pick happened while the lookup was running.
        /// </summary>
        private int _suggestionVersion;

        public Task OnSetContactDetailsCommand(object p)
        {
            // Any other parameter type skips the field updates, but the hook below still runs.
            if (p is UserSuggestionViewModel userSuggestionViewModel)
            {
                // Going through the setter starts validation and, for internal users, the lookup.
                // Its later result keeps the ContactPerson and ContactPhone set below.
                ContactEmail = userSuggestionViewModel.Email;
                _suggestionVersion++;
                ContactPerson = userSuggestionViewModel.DisplayName;
                // Matches on the first two characters of DisplayValue against the suggestion's
                // country; the result is null when nothing matches or no codes are loaded.
                SelectedCountryPhoneCode = CountryPhoneCodes?.OfType<CountryPhoneCodesItemViewModel>()
                    ?.FirstOrDefault(x => x?.DisplayValue.Substring(0, 2) == userSuggestionViewModel.AddressCountry);

                // Takes the last space-separated token as the dialing prefix, e.g. "+12" from a
                // DisplayValue of "AB +12".
                string phonePrefixWithoutCode = SelectedCountryPhoneCode?.DisplayValue.Split(' ')?.LastOrDefault();

                if (phonePrefixWithoutCode != null && userSuggestionViewModel.PhoneNumber.Contains(phonePrefixWithoutCode))
                {
                    // Removes as many characters from the start as the prefix is long. For
                    // example, "+12 555" with prefix "+12" becomes " 555", and the getter trims
                    // that to "555".
                    ContactPhone = userSuggestionViewModel.PhoneNumber.Remove(0, phonePrefixWithoutCode.Length);
                }
                else
                {
                    ContactPhone = userSuggestionViewModel.PhoneNumber;
                }
            }

            return OnSetContactDetailsCommandProtected(p);
        }

        /// <summary>
        /// Email, person and phone code are kept. Setting the phone to empty revalidates it, which
        /// marks it invalid with the required message.
        /// </summary>
        public override void ClearData()
        {
            ContactPhone = string.Empty;

            SelectedCountryPhone = null;
            WasVisitedPhone = false;
            WasVisitedCountryPhoneCode = false;
        }
        /// <summary>
        /// The email is rechecked only when it is already invalid or empty. The phone is always
        /// rechecked.
        /// </summary>
        public override Task Validate()
        {
            try
            {
                if ((!IsValidEmail || _contactEmail.IsNullOrEmpty()))
                    ValidateEmail();

                ValidatePhoneNumber();

                IsValid = IsValidEmail && IsValidPhone && IsValidCountryPhoneCode;

                // For an invalid phone the flag is cleared first, so the next line sets it to true
                // as a real change.
                if (!IsValidPhone)
                    WasVisitedPhone = false;

                WasVisitedPhone = true;
                WasVisitedCountryPhoneCode = true;
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
                // Failures are reported on the command bus, and the returned task still completes
                // normally.
                _commandsBus.RaiseCommand(enCommand.CatchError, ex.Message);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Writes the backing field directly to bypass the setter's validation and lookup, then
        /// raises the change itself.
        /// </summary>
        private void SetContactEmailWithoutValidation(string email)
        {
            _contactEmail = email;
            RaisePropertyChanged(nameof(ContactEmail));
            EmailValidationMessage = string.Empty;
            IsValidEmail = true;
        }

        private void FillExternalUserData()
        {
            IsInternalUser = _userService.IsCurrentUserInternal;
            if (!IsInternalUser)
            {
                SetContactEmailWithoutValidation(((ISettingsService)_settingsService).UserEmail);
            }
        }

        /// <summary>
        /// The lookup runs only when the email passed ValidateEmail. This reads the user service
        /// directly rather than the IsInternalUser property.
        /// </summary>
        private async Task ValidateEmailAndPopulateContactPerson()
        {
            try
            {
                ValidateEmail();
                if (IsValidEmail)
                {
                    if (_userService.IsCurrentUserInternal)
                    {
                        await PopulateInfoByUserEmail(ContactEmail);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
                _commandsBus.RaiseCommand(enCommand.CatchError, ex.Message);
            }
        }
        private void ValidateEmail()
        {
            try
            {
                // Empty or whitespace-only email is valid here, and the existing
                // EmailValidationMessage is left as it is.
                if (string.IsNullOrEmpty(_contactEmail.Trim()))
                    IsValidEmail = true;
                else
                {
                    bool validation = IsEmail(_contactEmail.Trim());

                    if (!validation)
                        EmailValidationMessage = _translateExtensionService.Translate("ej.create.error.email_address");
                    // This check runs even when the format already failed, and its message then
                    // replaces the format message.
                    if (_userService.IsEltezaEmail(_contactEmail.Trim()))
                    {
                        EmailValidationMessage = _translateExtensionService.Translate("ej.create.error.is_elteza_email");
                        validation = false;
                    }
                    IsValidEmail = validation;
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
                _commandsBus.RaiseCommand(enCommand.CatchError, ex.Message);
            }
        }
        private bool IsEmail(string email)
        {
            try
            {
                return Regex.Match(email, @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$").Success;
            }
            catch
            {
                return false;
            }
        }

        private void ValidatePhoneNumber()
        {
            try
            {
                // ContactPhone is already trimmed, so a whitespace-only value gets the required
                // message.
                bool validation = !string.IsNullOrWhiteSpace(ContactPhone);

                if (!validation)
                    ContactPhoneValidationMessage = _translateExtensionService.Translate("ej.create.error.generic.required");
                if (validation && !IsPhoneNumber(ContactPhone.Trim()))
                {
                    validation = false;
                    ContactPhoneValidationMessage = _translateExtensionService.Translate("ej.create.error.generic.phone");
                }

                IsValidPhone = validation;
            }
            catch (Exception ex)
            {
                // Unlike the email paths, a failure here is only logged and not raised on the
                // command bus.
                LogService.Log(ex);
            }
        }
        private bool IsPhoneNumber(string phoneNumber)
        {
            try
            {
                // Allows any number of leading "+" signs, then only digits, whitespace and the
                // characters - ( ) , . / in any order. For example, "+1 (555) 123-45" passes and
                // "12a" fails.
                return Regex.Match(phoneNumber, @"^[+]*[-(),\s\./0-9]*$").Success;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the busy state for the whole call. It acts only on a successful response with a
        /// model and at least one subscription, and it uses the first subscription.
        /// </summary>
        private async Task PopulateInfoByUserEmail(string email, bool isPopulateEmail = false)
        {
            using var _ = new ExecuteWithIsBusyOnTheCurrentPage(nameof(PopulateInfoByUserEmail));
            int suggestionVersion = _suggestionVersion;
            var responseUser = await _userService.GetUserSubscribtionByEmail(email);

            if (responseUser.IsSuccess && responseUser.Model != null && responseUser.Model.Subscribtions.Any())
            {
                var currentUser = responseUser.Model.Subscribtions[0];
                // If a suggestion was applied after the version was read, its person and phone are
                // kept. Company below is set in either case.
                if (suggestionVersion == _suggestionVersion)
                {
                    // Emptying the phone revalidates it as missing, so the user must enter one.
                    ContactPhone = string.Empty;
                    ContactPerson = currentUser.ContactFirstName + " " + currentUser.ContactLastName;
                }
                if (isPopulateEmail)
                {
                    SetContactEmailWithoutValidation(((ISettingsService)_settingsService).UserEmail);
                }
                Company = currentUser.CustomerName;
            }
        }
    }
}
