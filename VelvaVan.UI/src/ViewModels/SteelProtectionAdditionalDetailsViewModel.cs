/*
 * A view model for three extra steel-protection details: two free-text fields and a fire-stop
 * custom-detail toggle, each paired with a visited flag except the toggle. Each editable setter
 * skips an unchanged value. Otherwise it sets IsChanged and IsChangedDuringDuplicateAction before
 * storing, and that second flag makes ApplyDuplicate return early. ApplyDuplicate copies values
 * from a SteelProtectionEJ entity through those same setters. ShowInfoViewCommand takes a string
 * key or label and shows a translated hint popup through the commands bus.
 */
using System.Windows.Input;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using XamarinEssentials = Xamarin.Essentials;

namespace VelvaVan.UI.ViewModels
{
    public class SteelProtectionAdditionalDetailsViewModel : ProfServiceControlBaseViewModel
    {
        #region Fields
        /// <summary>
        /// The setter calls Equals on this field, so it starts as an empty string, and
        /// ApplyDuplicate and ClearData assign only non-null strings to it.
        /// </summary>
        private string _MultipleServiceItemDetails = string.Empty;
        /// <summary>
        /// Set through plain SetProperty, so marking it visited never flags the form as changed;
        /// ClearData resets it to false.
        /// </summary>
        private bool _WasVisitedMultipleServiceItemDetails = false;

        private string _UnableToFullyCoatServiceItem = string.Empty;
        private bool _WasVisitedUnableToFullyCoatServiceItemLabel = false;

        private bool _IsFireStopCustomDetail = false;
        #endregion


        #region Constructors
        public SteelProtectionAdditionalDetailsViewModel()
        {
            // The toggle goes through the IsFireStopCustomDetail setter, so each tap also records
            // the change and raises RefreshButton.
            FireStopCustomDetailTapCommand = new DelegateCommand(
                nameof(FireStopCustomDetailTapCommand),
                () => { IsFireStopCustomDetail = !_IsFireStopCustomDetail; });

            // The argument must be non-null because ShowInfoDialog calls Equals on it; values that
            // match none of its branches show nothing.
            ShowInfoViewCommand = new DelegateCommand<string>(
                nameof(ShowInfoViewCommand),
                (string arg) =>
                {
                    ShowInfoDialog(arg);
                });
        }
        #endregion


        #region Commands
        public ICommand FireStopCustomDetailTapCommand { get; }
        public ICommand ShowInfoViewCommand { get; }
        #endregion


        #region Properties
        public string MultipleServiceItemDetails
        {
            get => _MultipleServiceItemDetails;
            set
            {
                // An unchanged value, such as re-binding the same text, returns here without
                // marking the form changed or raising notifications.
                if (_MultipleServiceItemDetails.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                // Once this is true, ApplyDuplicate returns at its first check and cannot
                // overwrite what the user entered.
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _MultipleServiceItemDetails, value);
            }
        }
        public bool WasVisitedMultipleServiceItemDetails
        {
            get => _WasVisitedMultipleServiceItemDetails;
            set => SetProperty(ref _WasVisitedMultipleServiceItemDetails, value);
        }
        public string UnableToFullyCoatServiceItem
        {
            get => _UnableToFullyCoatServiceItem;
            set
            {
                if (_UnableToFullyCoatServiceItem.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _UnableToFullyCoatServiceItem, value);
            }
        }
        public bool WasVisitedUnableToFullyCoatServiceItemLabel
        {
            get => _WasVisitedUnableToFullyCoatServiceItemLabel;
            set => SetProperty(ref _WasVisitedUnableToFullyCoatServiceItemLabel, value);
        }
        public bool IsFireStopCustomDetail
        {
            get => _IsFireStopCustomDetail;
            set
            {
                if (_IsFireStopCustomDetail.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _IsFireStopCustomDetail, value);
                // Raised only after a real change, so a repeated assignment of the same value does
                // not refresh the button.
                _commandsBus.RaiseCommand(enCustomCommand.RefreshButton, null);
            }
        }


        // LOCALIZABLES
        public string MultipleServiceItemDetailsLabel
        {
            // Translated on every read rather than cached; ShowInfoDialog compares its argument
            // against this value.
            get => _translateExtensionService.Translate("ej.create.multiple_service_item_details");
        }
        public string UnableToFullyCoatServiceItemLabel
        {
            get => _translateExtensionService.Translate("ej.create.unable_to_fully_coat_service_item");
        }
        #endregion


        #region Methods

        /// <summary>
        /// Picks the hint by comparing the argument with the literal "ej.create.fcd" key, then with
        /// each translated label. Every branch builds a MessagePopupInfo with a title, a
        /// close-button text and a hint message, then asks the bus to show it.
        /// </summary>
        private void ShowInfoDialog(string arg)
        {
            if (arg.Equals("ej.create.fcd"))
            {
                var messagePopupInfo = new MessagePopupInfo()
                {
                    Title = _translateExtensionService.Translate("ej.create.fcd"),
                    OkText = _translateExtensionService.Translate("ej.buttons.mob_close", true),
                    Message = _translateExtensionService.Translate("ej.create.canada_hint"),
                };

                // NewInstance fetches a fresh popup view for each dialog, carrying this message
                // info.
                ITextContentPopupView popupView = DependencyService.Instance.Get<ITextContentPopupView>(Pelvilix.Enums.enDependencyFetchTarget.NewInstance, messagePopupInfo);
                _commandsBus.RaiseCommand(enCommand.ShowMessageContentDialog, popupView);
            }
            else if (arg.Equals(MultipleServiceItemDetailsLabel))
            {
                var messagePopupInfo = new MessagePopupInfo()
                {
                    Title = _translateExtensionService.Translate(MultipleServiceItemDetailsLabel),
                    OkText = _translateExtensionService.Translate("ej.buttons.mob_close", true),
                    Message = _translateExtensionService.Translate("ej.create.multiple_service_item_details_hint"),
                };

                ITextContentPopupView popupView = DependencyService.Instance.Get<ITextContentPopupView>(Pelvilix.Enums.enDependencyFetchTarget.NewInstance, messagePopupInfo);
                _commandsBus.RaiseCommand(enCommand.ShowMessageContentDialog, popupView);
            }
            else if (arg.Equals(UnableToFullyCoatServiceItemLabel))
            {
                var messagePopupInfo = new MessagePopupInfo()
                {
                    Title = _translateExtensionService.Translate(UnableToFullyCoatServiceItemLabel),
                    OkText = _translateExtensionService.Translate("ej.buttons.mob_close", true),
                    Message = _translateExtensionService.Translate("ej.create.unable_to_fully_coat_service_item_hint"),
                };

                ITextContentPopupView popupView = DependencyService.Instance.Get<ITextContentPopupView>(Pelvilix.Enums.enDependencyFetchTarget.NewInstance, messagePopupInfo);
                _commandsBus.RaiseCommand(enCommand.ShowMessageContentDialog, popupView);
            }
        }

        /// <summary>
        /// The resets go through the setters, which set IsChanged to true whenever a value differs,
        /// so IsChanged must be cleared after them.
        /// </summary>
        public override void ClearData()
        {
            // Reset the variables
            MultipleServiceItemDetails = string.Empty;
            UnableToFullyCoatServiceItem = string.Empty;
            IsFireStopCustomDetail = false;
            IsChanged = false;
            WasVisitedMultipleServiceItemDetails = false;
            WasVisitedUnableToFullyCoatServiceItemLabel = false;
        }

        /// <summary>
        /// Returns at once if any setter has recorded an edit. If the service object is not a
        /// SteelProtectionEJ, the as-cast yields null and nothing is copied.
        /// </summary>
        internal override void ApplyDuplicate(enApplicationType applicationType, Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo professionalServiceInfo)
        {
            if (IsChangedDuringDuplicateAction)
            {
                return;
            }

            var steelProtectionEJ = professionalServiceInfo.ProfessionalServiceBaseObject as Standard.Models.App.Entities.ProfessionalServices.SteelProtectionEJ;
            if (steelProtectionEJ != null)
            {
                // A null FirestopCustomDetail counts as false.
                IsFireStopCustomDetail = steelProtectionEJ.FirestopCustomDetail.HasValue && steelProtectionEJ.FirestopCustomDetail.Value;
                // A null entity value is turned into an empty string so the field stays non-null
                // for the setter's Equals call. Because these assignments use the setters, any
                // value that differs sets IsChangedDuringDuplicateAction, and a later
                // ApplyDuplicate call returns early.
                MultipleServiceItemDetails = steelProtectionEJ.MultipleServiceItemDetails ?? string.Empty;
                UnableToFullyCoatServiceItem = steelProtectionEJ.UnableToFullyCoatServiceItem ?? string.Empty;
            }
        }
        #endregion
    }
}
