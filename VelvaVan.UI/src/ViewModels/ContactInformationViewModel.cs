/*
 * View model for a contact form that holds a contact person, email, phone, country phone code and
 * a revision (EJ number). Values arrive by typing, through a picker page, or through
 * ApplyDuplicate. The picker page is opened by SearchCCMSContactDetailsViewModelCommand and
 * receives SetContactDetailsCommand as its callback. Each field setter marks IsChanged and
 * IsChangedDuringDuplicateAction, and ApplyDuplicate stops once the second is set. The WasVisited
 * flags keep errors hidden until the user has touched a field or Validate has run. Validate checks
 * only the revision for non-internal users and every field for internal ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;


using VelvaVan.Standard.Models.Contracts;
using VelvaVan.UI.ViewModels;

using Pelvilix.Enums;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// Form section built on ProfServiceControlBaseViewModel, whose services (user, settings,
    /// navigation, translation, command bus) and IsValid, IsBusy and IsChanged flags are used
    /// throughout.
    /// </summary>
    public class ContactInformationViewModel
     : ProfServiceControlBaseViewModel
    {
        #region Private Fields

        bool _IsReviseEJ;
        bool _IsContactPersonEnable;
        List<IPickerItemModel> _CountryPhoneCodes;
        CountryPhoneCodesItemViewModel _SelectedCountryPhoneCode;

        /// <summary>
        /// Text fields start empty rather than null because the setters call Equals on the stored
        /// value.
        /// </summary>
        string _contactPerson = String.Empty;
        string _contactEmail = String.Empty;
        string _contactPhone = String.Empty;
        bool _IsFocusedRevision;
        bool _IsFocusedPerson;
        bool _IsFocusedEmail;
        bool _IsFocusedPhone;
        string _contactPhoneValidationMessage = String.Empty;
        /// <summary>
        /// Unlike the other messages this one starts null and gets text only when ValidateEmail
        /// finds a problem.
        /// </summary>
        string _EmailValidationMessage;
        string _revision = String.Empty;
        #region validation fields
        /// <summary>
        /// Validity flags start true so a fresh form shows no errors before any validation has run.
        /// </summary>
        bool _IsValidEmail = true;
        bool _IsValidPhone = true;
        bool _IsValidCountryPhoneCode = true;
        /// <summary>
        /// Visited flags gate the IsValid* getters, so an untouched empty field reads as valid.
        /// </summary>
        bool _WasVisitedRevision;
        bool _WasVisitedPersonName;
        bool _WasVisitedEmail;
        bool _WasVisitedPhone;
        bool _WasVisitedCountryPhoneCode;
        #endregion
        #endregion
        #region Constructor

        public ContactInformationViewModel()
        {

            IsValid = true;

            IsInternalUser = _userService.IsCurrentUserInternal;
            // Requester is the current user's full name, or the email from settings when that name
            // is null, empty or whitespace.
            Requester = string.IsNullOrWhiteSpace(
                _userService.CurrentUser.FullName) ? _settingsService.UserEmail :
                _userService.CurrentUser.FullName;

            // The async lambda lets the synchronous delegate command start the navigation in
            // OnSearchCCMSContactDetailsViewModelCommand.
            SearchCCMSContactDetailsViewModelCommand = new Pelvilix.MVVM.Commands.DelegateCommand(nameof(SearchCCMSContactDetailsViewModelCommand), async () => await OnSearchCCMSContactDetailsViewModelCommand());

        }

        #endregion
        public ICommand SearchCCMSContactDetailsViewModelCommand
        {
            get;
        }
        public ICommand SetContactDetailsCommand
        {
            get
            {
                // Each read builds a new AsyncCommand wrapping OnSetContactDetailsCommand, so the
                // navigation call below receives a fresh instance every time.
                return (new Pelvilix.MVVM.Commands.AsyncCommand<object>(nameof(SetContactDetailsCommand), OnSetContactDetailsCommand));
            }
        }
        /// <summary>
        /// Does nothing and returns a completed task. OnSetContactDetailsCommand returns its result
        /// as its own.
        /// </summary>
        protected Task OnSetContactDetailsCommandProtected(object p)
        {
            return Task.CompletedTask;
        }
        /// <summary>
        /// Callback from the picker page. It copies a chosen UserSuggestionViewModel into the form,
        /// and any other argument leaves the fields untouched.
        /// </summary>
        public Task OnSetContactDetailsCommand(object p)
        {
            if (p is UserSuggestionViewModel userSuggestionViewModel)
            {
                ContactEmail = userSuggestionViewModel.Email;
                ContactPerson = userSuggestionViewModel.DisplayName;


                // Picks the first country code whose DisplayValue starts with the suggestion's
                // two-character AddressCountry, or null when none match or CountryPhoneCodes is
                // unset.
                SelectedCountryPhoneCode = CountryPhoneCodes?.OfType<CountryPhoneCodesItemViewModel>()?.FirstOrDefault(x => x?.DisplayValue.Substring(0, 2) == userSuggestionViewModel.AddressCountry);
                // The last space-separated token of the selected DisplayValue is taken as the dial
                // prefix. For a DisplayValue of "XY Name +12" that token is "+12".
                var LastPosition = SelectedCountryPhoneCode?.DisplayValue.Split(' ')?.LastOrDefault();
                if (LastPosition != null && userSuggestionViewModel != null && !string.IsNullOrEmpty(userSuggestionViewModel.PhoneNumber) && userSuggestionViewModel.PhoneNumber.Contains(LastPosition))
                {
                    // Strips as many leading characters as the prefix has. With prefix "+12" and
                    // phone "+12 555" this stores " 555", and the ContactPhone getter later trims
                    // it to "555". Contains matches the prefix anywhere, but Remove always cuts
                    // from the start.
                    ContactPhone = userSuggestionViewModel.PhoneNumber.Remove(0, LastPosition.Length);
                }
                else
                {
                    // A null phone becomes empty because the setter ignores null and would keep
                    // the previous number.
                    ContactPhone = userSuggestionViewModel.PhoneNumber != null ? userSuggestionViewModel.PhoneNumber : string.Empty;
                }
            }

            // Passes null to the hook when p is not a UserSuggestionViewModel.
            return OnSetContactDetailsCommandProtected(p as UserSuggestionViewModel);
        }
        private async Task OnSearchCCMSContactDetailsViewModelCommand()
        {
            // Opens the contact search page and hands it the command that writes the chosen
            // contact back here.
            await _navigationService.Navigate("csCCMSContactDetailsView", SetContactDetailsCommand);
        }
        #region Public Interface

        #region Public Properties

        /// <summary>
        /// When true, Validate also requires a non-blank Revision.
        /// </summary>
        public bool IsRevision { get; set; }

        public bool IsReviseEJ
        {
            get { return _IsReviseEJ; }
            set
            {
                // IsContactPersonEnable is notified as well so bindings re-read it.
                SetPropertyWith(ref _IsReviseEJ, value)
                    .RaisePropertyChanged(nameof(IsContactPersonEnable));
            }
        }

        public bool IsInternalUser { get; set; }

        public string Requester { get; }

        public string ContactPerson
        {
            get
            {
                return _contactPerson;
            }
            set
            {
                // Null and unchanged values return early, so they neither mark the form changed
                // nor store null.
                if (value == null || _contactPerson.Equals(value))
                {
                    return;
                }
                // A non-empty name disables the contact-person field. Setting an empty name leaves
                // the flag as it was.
                if (!string.IsNullOrEmpty(value))
                {
                    IsContactPersonEnable = false;
                }
                IsChanged = true;
                // Marks the field as user-edited so ApplyDuplicate no longer overwrites the form.
                IsChangedDuringDuplicateAction = true;
                SetPropertyWith(ref _contactPerson, value)
                    .RaisePropertyChanged(nameof(IsValidPersonName))
                    .RaisePropertyChanged(nameof(IsContactPersonEnable));
            }
        }

        public bool IsContactPersonEnable
        {
            get { return _IsContactPersonEnable; }
            set
            {
                SetProperty(ref _IsContactPersonEnable, value);
            }
        }

        public string ContactEmail
        {
            get
            {
                return _contactEmail;
            }
            set
            {
                if (value == null || _contactEmail.Equals(value))
                {
                    return;
                }
                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _contactEmail, value);
                // Revalidates on every change so IsValidEmail and EmailValidationMessage stay
                // current while typing.
                ValidateEmail();
            }
        }

        public string ContactPhone
        {
            get
            {
                // The stored value is kept untrimmed and trimmed only on read. The setter compares
                // against the untrimmed value.
                return _contactPhone?.Trim();
            }
            set
            {
                if (value == null || _contactPhone.Equals(value))
                {
                    return;
                }
                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetPropertyWith(ref _contactPhone, value);
                // Reruns phone validation on every accepted change.
                ValidatePhoneNumber();
            }
        }

        public string ContactPhoneValidationMessage
        {
            get
            {
                return _contactPhoneValidationMessage;
            }
            set
            {
                // Null is ignored, so the message can only be replaced with another string.
                if (value == null || _contactPhoneValidationMessage.Equals(value))
                {
                    return;
                }

                SetPropertyWith(ref _contactPhoneValidationMessage, value);
            }
        }

        public List<IPickerItemModel> CountryPhoneCodes
        {
            get
            {
                return _CountryPhoneCodes;
            }
            set
            {
                SetProperty(ref _CountryPhoneCodes, value);
            }
        }

        /// <summary>
        /// Unlike the text fields, choosing a country code does not set IsChanged or
        /// IsChangedDuringDuplicateAction.
        /// </summary>
        public CountryPhoneCodesItemViewModel SelectedCountryPhoneCode
        {
            get
            {
                return _SelectedCountryPhoneCode;
            }
            set
            {
                SetProperty(ref _SelectedCountryPhoneCode, value);
            }
        }

        public string Revision
        {
            get
            {
                return _revision;
            }
            set
            {
                if (value == null || _revision.Equals(value))
                {
                    return;
                }
                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                // IsValidRevision depends on this text, so it is notified too.
                SetPropertyWith(ref _revision, value)
                    .RaisePropertyChanged(nameof(IsValidRevision));
            }
        }
        #region PopOnFocus Properties
        public bool IsFocusedRevision
        {
            get
            {
                return _IsFocusedRevision;
            }
            set
            {
                // Notifies the label, though the label getters return the same translated text
                // whatever the focus state.
                SetPropertyWith(ref _IsFocusedRevision, value)
                    .RaisePropertyChanged(nameof(RevisionLabel));
            }
        }

        public bool IsFocusedPerson
        {
            get
            {
                return _IsFocusedPerson;
            }
            set
            {
                SetPropertyWith(ref _IsFocusedPerson, value)
                    .RaisePropertyChanged(nameof(ContactPersonLabel));
            }

        }
        public bool IsFocusedEmail
        {
            get
            {
                return _IsFocusedEmail;
            }
            set
            {
                SetPropertyWith(ref _IsFocusedEmail, value)
                    .RaisePropertyChanged(nameof(ContactEmailLabel));
            }
        }
        public bool IsFocusedPhone
        {
            get
            {
                return _IsFocusedPhone;
            }
            set
            {
                SetPropertyWith(ref _IsFocusedPhone, value)
                    .RaisePropertyChanged(nameof(ContactPhoneLabel));
            }
        }
        #endregion
        #region validation properties

        public bool IsValidEmail
        {
            get
            {
                return _IsValidEmail;
            }
            set
            {
                SetPropertyWith(ref _IsValidEmail, value);
            }
        }
        public bool IsValidPhone
        {
            get
            {
                return _IsValidPhone;
            }
            set
            {
                // IsValidPhone is raised again after SetPropertyWith.
                SetPropertyWith(ref _IsValidPhone, value)
                    .RaisePropertyChanged(nameof(IsValidPhone));
            }
        }
        public bool IsValidCountryPhoneCode
        {
            get
            {
                return _IsValidCountryPhoneCode;
            }
            set
            {
                SetProperty(ref _IsValidCountryPhoneCode, value);
            }
        }
        public string EmailValidationMessage
        {
            get
            {
                return _EmailValidationMessage;
            }
            set
            {
                SetProperty(ref _EmailValidationMessage, value);
            }
        }

        #region WasVisited
        public bool WasVisitedRevision
        {
            get
            {
                return _WasVisitedRevision;
            }
            set
            {

                // Setting this to true lets IsValidRevision report an empty Revision as invalid.
                SetPropertyWith(ref _WasVisitedRevision, value)
                    .RaisePropertyChanged(nameof(IsValidRevision));
            }
        }
        public bool WasVisitedPersonName
        {
            get
            {
                return _WasVisitedPersonName;
            }
            set
            {

                SetPropertyWith(ref _WasVisitedPersonName, value)
                    .RaisePropertyChanged(nameof(IsValidPersonName));
            }

        }
        public bool WasVisitedEmail
        {
            get
            {
                return _WasVisitedEmail;
            }
            set
            {

                // Hands ValidateEmail to SetPropertyWith along with the new value, so email
                // validation is tied to the visited flag.
                SetPropertyWith(ref _WasVisitedEmail, value, () => { ValidateEmail(); });
            }
        }
        public bool WasVisitedPhone
        {
            get
            {
                return _WasVisitedPhone;
            }
            set
            {
                SetPropertyWith(ref _WasVisitedPhone, value)
                    .RaisePropertyChanged(nameof(IsValidPhone));
            }
        }
        public bool WasVisitedCountryPhoneCode
        {
            get
            {
                return _WasVisitedCountryPhoneCode;
            }
            set
            {
                SetPropertyWith(ref _WasVisitedCountryPhoneCode, value)
                    .RaisePropertyChanged(nameof(IsValidCountryPhoneCode));
            }
        }
        /// <summary>
        /// EJ number input starts enabled.
        /// </summary>
        bool _IsEnableEJNumber = true;
        public bool IsEnableEJNumber
        {
            get { return _IsEnableEJNumber; }
            set
            {
                SetPropertyWith(ref _IsEnableEJNumber, value)
                    .RaisePropertyChanged(nameof(IsEnableEJNumber));
            }
        }
        #endregion

        #endregion

        #endregion

        #region Label Properties

        public string RevisionLabel
        {
            get
            {
                // Labels are looked up by translation key on every read.
                return _translateExtensionService.Translate("ej.create.ej_number");
            }
        }

        public string ContactPersonLabel
        {
            get
            {
                return _translateExtensionService.Translate("ej.create.contact_person");
            }
        }

        public string ContactEmailLabel
        {
            get
            {
                return _translateExtensionService.Translate("ej.create.contact_email");
            }
        }
        public string ContactPhoneLabel
        {
            get
            {
                return _translateExtensionService.Translate("ej.create.contact_phone");
            }
        }
        public string CountryPhoneCodeLabel
        {
            get
            {
                return _translateExtensionService.Translate("ej.create.country_phone_code");
            }
        }

        #region Validation Properties
        public bool IsValidPersonName
        {
            // Valid while the field is unvisited. Once visited, a null, empty or whitespace name
            // makes it invalid.
            get { return !WasVisitedPersonName || !string.IsNullOrWhiteSpace(ContactPerson); }
        }
        public bool IsValidRevision
        {
            get
            {
                return !WasVisitedRevision || !string.IsNullOrWhiteSpace(Revision);
            }
        }

        public string EJNumberValidationMessage
        {
            get
            {
                // Fills the translated "RequiredField" template with the translated EJ number
                // label.
                return $"{string.Format(_translateExtensionService.Translate("RequiredField"), _translateExtensionService.Translate("ej.create.ej_number"))}";
            }
        }

        public string CountryPhoneCodeValidationMessage
        {
            get
            {
                return $"{_translateExtensionService.Translate("ej.create.error.generic.required")}";
            }
        }
        #endregion
        #endregion
        #endregion

        #region Public Methods

        /// <summary>
        /// Resets the form. The setters still see these as edits, so IsChanged is set back to false
        /// afterwards. Clearing the email and phone also reruns their validation, leaving
        /// IsValidEmail and IsValidPhone false while the visited flags hide them.
        /// IsChangedDuringDuplicateAction, WasVisitedRevision and SelectedCountryPhoneCode are left
        /// as they are.
        /// </summary>
        public override void ClearData()
        {
            ContactPhone = string.Empty;
            ContactPerson = string.Empty;
            ContactEmail = string.Empty;
            Revision = string.Empty;
            IsChanged = false;
            WasVisitedPersonName = false;
            WasVisitedEmail = false;
            WasVisitedPhone = false;
            WasVisitedCountryPhoneCode = false;
        }
        /// <summary>
        /// Computes IsValid for the whole section, logs and toasts any exception, and always clears
        /// IsBusy.
        /// </summary>
        public override async Task Validate()
        {
            try
            {
                // Non-internal users are checked only on Revision, and only when IsRevision is
                // set. The contact fields are skipped entirely.
                if (!IsInternalUser)
                {
                    IsValid = !IsRevision || !string.IsNullOrWhiteSpace(Revision);
                    WasVisitedRevision = IsRevision;
                    return;
                }
                await ValidateEmail();

                ValidatePhoneNumber();

                // Internal users need a valid email, a non-blank person, a valid phone and a
                // selected country code. For example, a missing country code alone makes IsValid
                // false.
                IsValid = IsValidEmail && !string.IsNullOrWhiteSpace(_contactPerson) && IsValidPhone && SelectedCountryPhoneCode != null;

                IsValid &= IsValidEmail;

                if (IsRevision)
                {
                    IsValid &= !string.IsNullOrWhiteSpace(Revision);
                }

                // Marks every field visited so each invalid field now shows its error. Revision is
                // marked only when it is required.
                WasVisitedPersonName = true;
                WasVisitedRevision = IsRevision;
                WasVisitedEmail = true;
                WasVisitedPhone = true;
                WasVisitedCountryPhoneCode = true;
                // Raised explicitly as well as through the WasVisitedPersonName setter.
                RaisePropertyChanged(nameof(IsValidPersonName));
            }
            #region catch
            catch (Exception ex)
            {
                Pelvilix.Services.LogService.Log(ex, "", "Validate");
                // Shows the exception message to the user as a toast besides logging it.
                _commandsBus.RaiseCommand(enCommand.Toast, ex.Message);
            }
            #endregion
            #region finally

            finally
            {
                // Runs whether validation succeeded, returned early or threw.
                IsBusy = false;
            }
            #endregion
        }
        #endregion


        /// <summary>
        /// Prefills contact details from a duplicated service unless the user has already edited
        /// any field. Null values from the source are ignored by the setters. Because these setters
        /// mark IsChangedDuringDuplicateAction, a second call does nothing.
        /// </summary>
        internal override void ApplyDuplicate(Standard.Models.App.Enums.enApplicationType applicationType, Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo professionalServiceInfo)
        {
            if (IsChangedDuringDuplicateAction)
                return;

            ContactEmail = professionalServiceInfo.Email;
            ContactPerson = professionalServiceInfo.ContactName;
            ContactPhone = professionalServiceInfo.ContactPhoneNumber;
        }

        #region Private Methods

        /// <summary>
        /// Runs synchronously and returns a completed task, so awaiting it adds no delay.
        /// </summary>
        Task ValidateEmail()
        {
            // IsBusy is raised for the duration and cleared in finally.
            IsBusy = true;
            try
            {
                bool isValid = IsEmail(_contactEmail.Trim());

                if (!isValid)
                {
                    // A blank address gets the "EmailRequired" text, and a malformed one gets the
                    // format error.
                    EmailValidationMessage = _translateExtensionService.Translate(string.IsNullOrWhiteSpace(_contactEmail) ? "EmailRequired" : "ej.create.error.email_address");
                }
                // Addresses flagged by _userService.IsEltezaEmail are rejected even when
                // well-formed, and their message replaces any earlier one.
                if (_userService.IsEltezaEmail(_contactEmail.Trim()))
                {
                    EmailValidationMessage = _translateExtensionService.Translate("ej.create.error.is_elteza_email");
                    isValid = false;
                }

                // EmailValidationMessage is not cleared when the address is valid, so it keeps its
                // last text.
                IsValidEmail = isValid;
            }
            #region catch
            catch (Exception ex)
            {
                Pelvilix.Services.LogService.Log(ex, "", "ValidateEmail");
            }

            #endregion
            finally
            {
                IsBusy = false;
            }
            return Task.CompletedTask;
        }

        void ValidatePhoneNumber()
        {
            try
            {
                // Reads through ContactPhone, so surrounding whitespace is ignored. A phone of "
                // " counts as empty.
                bool isValid = !string.IsNullOrWhiteSpace(ContactPhone);
                if (!isValid)
                {
                    ContactPhoneValidationMessage = _translateExtensionService.Translate("ej.create.error.generic.required");
                }
                // The format check runs only when the number is non-blank. Its message overrides
                // the required one.
                if (isValid && !IsPhoneNumber(ContactPhone.Trim()))
                {
                    isValid = false;
                    ContactPhoneValidationMessage = _translateExtensionService.Translate("ej.create.error.generic.phone");
                }
                IsValidPhone = isValid;
            }
            #region catch
            catch (Exception ex)
            {
                Pelvilix.Services.LogService.Log(ex, "", "ValidatePhoneNumber");
            }
            #endregion


        }

        bool IsEmail(string email)
        {
            try
            {
                var rgx = new Regex("^\\w+([-+.']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*$");
                return rgx.Match(email).Success;
            }
            catch
            {
                return false;
            }
        }

        bool IsPhoneNumber(string phoneNumber)
        {
            try
            {
                // Allows any number of leading plus signs, then only digits, whitespace and the
                // characters - ( ) , . /. "+1 (555) 123" passes and "12a" fails.
                var res = Regex.Match(phoneNumber, @"^[+]*[-(),\s\./0-9]*$");
                return res.Success;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
