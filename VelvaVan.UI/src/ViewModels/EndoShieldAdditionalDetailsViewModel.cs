/*
 * Holds the extra endo shield inputs for a professional-service form: two free-text notes and a
 * fire-stop custom detail flag, each with change tracking. Each setter that receives a new value
 * sets IsChanged and IsChangedDuringDuplicateAction. The fire-stop setter also raises
 * UpdateEndoShieldCalculations on the shared commands bus. ClearData resets everything, and
 * Validate marks both text fields visited before running the base validation. ApplyDuplicate
 * copies values from an EndoShieldEJ source unless the user has already edited them.
 * ShowInfoDialog matches its argument to choose which translated hint popup to send over the bus.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// View model for the aditional details of the endo shield
    /// </summary>
    public class EndoShieldAdditionalDetailsViewModel : ProfServiceControlBaseViewModel
    {
        /// <summary>
        /// Visited flags are set only by Validate and cleared by ClearData. Their setters never
        /// touch the change flags.
        /// </summary>
        private bool _WasVisitedMultipleServiceItemsWrappingTogether;
        private bool _WasVisitedUnableToFullyWrapServiceItem;
        private bool _IsFireStopCustomDetail;

        /// <summary>
        /// Starts empty rather than null because the setter calls Equals on the current value.
        /// </summary>
        string _MultipleServiceItemsWrappingTogether = string.Empty;
        string _UnableToFullyWrapServiceItem = string.Empty;
        public EndoShieldAdditionalDetailsViewModel()
        {
            // Toggles through the property rather than the field, so change tracking and the
            // recalculation command both run.
            FireStopCustomDetailTapCommand = new DelegateCommand(nameof(FireStopCustomDetailTapCommand), () =>
            {
                IsFireStopCustomDetail = !_IsFireStopCustomDetail;
            });

            // The argument is either the literal key "ej.create.fcd" or the translated text of one
            // of the two labels.
            ShowInfoViewCommand = new DelegateCommand<string>(nameof(ShowInfoViewCommand), (arg) =>
            {
                ShowInfoDialog(arg);
            });
        }

        public ICommand FireStopCustomDetailTapCommand { get; }
        public ICommand ShowInfoViewCommand { get; }

        public string MultipleServiceItemsWrappingTogetherLabel
        {
            get
            {
                return _translateExtensionService.Translate("ej.create.multiple_service_items_wrapping_together", false, false);
            }
        }

        public string UnableToFullyWrapServiceItemLabel
        {
            get
            {
                return _translateExtensionService.Translate("ej.create.service_items_not_wrapped", false, false);
            }
        }

        public string MultipleServiceItemsWrappingTogether
        {
            get { return _MultipleServiceItemsWrappingTogether; }
            set
            {
                // Assigning the same value returns early, so no change flags are set and no
                // notification is raised. For example, assigning "" to a fresh instance leaves
                // IsChanged untouched.
                if (_MultipleServiceItemsWrappingTogether.Equals(value))
                {
                    return;
                }

                // Setting IsChangedDuringDuplicateAction here makes later ApplyDuplicate calls
                // return without overwriting the edit.
                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _MultipleServiceItemsWrappingTogether, value);
            }
        }

        public bool WasVisitedMultipleServiceItemsWrappingTogether
        {
            get { return _WasVisitedMultipleServiceItemsWrappingTogether; }
            set
            {
                // Only notifies; visiting a field is not treated as a data change.
                SetProperty(ref _WasVisitedMultipleServiceItemsWrappingTogether, value);
            }
        }

        public string UnableToFullyWrapServiceItem
        {
            get { return _UnableToFullyWrapServiceItem; }
            set
            {
                if (_UnableToFullyWrapServiceItem.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _UnableToFullyWrapServiceItem, value);
            }
        }

        public bool WasVisitedUnableToFullyWrapServiceItem
        {
            get { return _WasVisitedUnableToFullyWrapServiceItem; }
            set
            {
                SetProperty(ref _WasVisitedUnableToFullyWrapServiceItem, value);
            }
        }

        public bool IsFireStopCustomDetail
        {
            get { return _IsFireStopCustomDetail; }
            set
            {
                if (_IsFireStopCustomDetail.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _IsFireStopCustomDetail, value);

                // Raised only when the flag actually flips, and only after the new value is
                // stored.
                _commandsBus.RaiseCommand(enCustomCommand.UpdateEndoShieldCalculations, null);
            }
        }

        /// <summary>
        /// The setters below can set IsChanged to true and may raise the recalculation command if
        /// the flag was true. IsChanged is therefore reset to false afterwards.
        /// </summary>
        public override void ClearData()
        {
            MultipleServiceItemsWrappingTogether = string.Empty;
            UnableToFullyWrapServiceItem = string.Empty;
            IsFireStopCustomDetail = false;
            IsChanged = false;

            WasVisitedMultipleServiceItemsWrappingTogether = false;
            WasVisitedUnableToFullyWrapServiceItem = false;
        }

        public override Task Validate()
        {
            // Both fields are flagged visited before base validation runs, whether or not the user
            // opened them.
            WasVisitedMultipleServiceItemsWrappingTogether = true;
            WasVisitedUnableToFullyWrapServiceItem = true;

            return base.Validate();
        }

        private void ShowInfoDialog(string arg)
        {
            // The first branch compares against the raw key, but the other two compare against
            // translated label text. Those branches therefore match only when the caller passes
            // the current translation.
            if (arg.Equals("ej.create.fcd"))
            {
                MessagePopupInfo messagePopupInfo = new()
                {
                    Title = _translateExtensionService.Translate("ej.create.fcd", false, false),
                    OkText = _translateExtensionService.Translate("ej.buttons.mob_close", true, false),
                    Message = _translateExtensionService.Translate("ej.create.canada_hint", false, false)
                };

                // A new popup instance is created for each request and handed to the bus with the
                // CloseCreateUcr command.
                ITextContentPopupView dialog = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, messagePopupInfo);

                _commandsBus.RaiseCommand(enCommand.CloseCreateUcr, dialog);
                return;
            }

            if (arg.Equals(MultipleServiceItemsWrappingTogetherLabel))
            {
                MessagePopupInfo messagePopupInfo = new()
                {
                    Title = _translateExtensionService.Translate("ej.create.multiple_service_items_wrapping_together", false, false),
                    OkText = _translateExtensionService.Translate("ej.buttons.mob_close", true, false),
                    Message = _translateExtensionService.Translate("ej.create.multiple_service_items_wrapping_together_hint", false, false)
                };

                ITextContentPopupView dialog = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, messagePopupInfo);

                _commandsBus.RaiseCommand(enCommand.CloseCreateUcr, dialog);
                return;
            }

            if (arg.Equals(UnableToFullyWrapServiceItemLabel))
            {
                MessagePopupInfo messagePopupInfo = new()
                {
                    Title = _translateExtensionService.Translate("ej.create.service_items_not_wrapped", false, false),
                    OkText = _translateExtensionService.Translate("ej.buttons.mob_close", true, false),
                    Message = _translateExtensionService.Translate("ej.create.service_items_not_wrapped_hint", false, false)
                };

                ITextContentPopupView dialog = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, messagePopupInfo);

                _commandsBus.RaiseCommand(enCommand.CloseCreateUcr, dialog);
            }
        }

        internal override void ApplyDuplicate(enApplicationType applicationType, ProfessionalServiceInfo professionalServiceInfo)
        {
            // Once any tracked setter has stored a new value, duplication no longer overwrites
            // this view model.
            if (IsChangedDuringDuplicateAction)
            {
                return;
            }

            if (professionalServiceInfo.ProfessionalServiceBaseObject is EndoShieldEJ endoShieldEJ)
            {
                // A null FirestopCustomDetail maps to false. Any of these setters that stores a
                // new value sets IsChangedDuringDuplicateAction, but the remaining assignments in
                // this call still run. Later calls then stop at the early return.
                IsFireStopCustomDetail = endoShieldEJ.FirestopCustomDetail is not null && endoShieldEJ.FirestopCustomDetail.Value;
                // Null source strings become empty, so the fields stay non-null for the setters'
                // Equals checks.
                MultipleServiceItemsWrappingTogether = endoShieldEJ.MultipleServiceItemsWrappingTogether ?? string.Empty;
                UnableToFullyWrapServiceItem = endoShieldEJ.ServiceItemsNotWrapped ?? string.Empty;
            }
        }
    }
}
