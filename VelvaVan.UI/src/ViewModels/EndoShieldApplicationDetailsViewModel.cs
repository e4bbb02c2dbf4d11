/*
 * Holds the state of a form step where the user picks an application from one list and a service
 * item from another, each with a free-text field for its "other" option, plus minimum and maximum
 * size text. Every user-facing setter sets IsChanged and IsChangedDuringDuplicateAction. Changing
 * a selection also recomputes the flags that show the free-text or size inputs, and those flag
 * changes clear stale text. Validate requires the two selections in order, ClearData resets the
 * form, and ApplyDuplicate copies values from a stored EndoShieldEJ record only while the user has
 * not edited anything yet.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Pelvilix.Data.Extensions;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.MVVM.Extensions;
using Pelvilix.MVVM.ViewModels;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// IsChanged, IsChangedDuringDuplicateAction, IsValid and _translateExtensionService are not
    /// declared here; they come through ProfServiceControlBaseViewModel.
    /// </summary>
    public class EndoShieldApplicationDetailsViewModel : ProfServiceControlBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Visited flags are set true by Validate and set back to false by ClearData, so a
        /// required-field error belongs to a field the form has already been checked for.
        /// </summary>
        private bool _WasVisitedApplicationDetails;

        /// <summary>
        /// ApplyDuplicate looks items up in this list by Value, so it must hold the options before
        /// a duplicate is applied.
        /// </summary>
        private List<IPickerItemModel> _EndoShieldApplicationDetails;
        private EJPickerItemViewModel _SelectedApplicationDetails;

        /// <summary>
        /// ClearData and ApplyDuplicate never touch this field; they work on
        /// ApplicationDetailsDescription instead.
        /// </summary>
        private string _OtherApplicationDetails = string.Empty;

        private bool _WasVisitedServiceItems;

        private List<IPickerItemModel> _ServiceItems;
        private EJPickerItemViewModel _SelectedServiceItem;

        private string _ServiceItemDescription = string.Empty;

        private bool _WasVisitedOtherServiceItem;

        private bool _IsValidMinimumSizeLabel = true;

        private string _MinimumSize = string.Empty;

        private bool _WasVisitedMinimumSize;

        private bool _IsValidMaximumSizeLabel = true;

        private string _MaximumSize = string.Empty;

        private bool _WasVisitedMaximumSize;
        private string _MaximumSizeErrorLabel = string.Empty;

        private string _ApplicationDetailsDescription = string.Empty;

        private bool _WasVisitedOtherApplicationDetails;

        private bool _IsOtherServiceItem;

        private bool _IsOtherApplicationDetails;

        /// <summary>
        /// True only while a non-null service item other than the "other" option is selected;
        /// SelectedServiceItem recomputes it.
        /// </summary>
        private bool _IsMinimumMaximumSizeLabelVisible;
        #endregion Fields

        #region Constructor
        public EndoShieldApplicationDetailsViewModel()
        {
        }
        #endregion Constructor

        #region Properties
        public bool WasVisitedApplicationDetails
        {
            get => _WasVisitedApplicationDetails;
            set => SetProperty(ref _WasVisitedApplicationDetails, value);
        }
        public List<IPickerItemModel> EndoShieldApplicationDetails
        {
            get => _EndoShieldApplicationDetails;
            set => SetProperty(ref _EndoShieldApplicationDetails, value);
        }
        public EJPickerItemViewModel SelectedApplicationDetails
        {
            get => _SelectedApplicationDetails;
            set
            {
                // The reference check keeps a rebind of the same item from marking the form as
                // changed.
                if (_SelectedApplicationDetails == value)
                {
                    return;
                }
                // Any real change, including a change to null, counts as a user edit, and that
                // also makes later ApplyDuplicate calls return early.
                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _SelectedApplicationDetails, value);
                // True only for a non-null item whose Option is the application "other" key; the
                // IsOtherApplicationDetails setter then clears ApplicationDetailsDescription.
                IsOtherApplicationDetails = (_SelectedApplicationDetails is not null) && _SelectedApplicationDetails?.Option == "ej.create.endo_shield_application_type.other";
                OnPropertyChanged();
            }
        }
        public string OtherApplicationDetails
        {
            get => _OtherApplicationDetails;
            set
            {
                // An equal string returns early so that rebinding the same text does not mark the
                // form changed; the other string setters use the same check.
                if (_OtherApplicationDetails.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetPropertyWith(ref _OtherApplicationDetails, value);
            }
        }
        public bool WasVisitedServiceItems
        {
            get => _WasVisitedServiceItems;
            set => SetProperty(ref _WasVisitedServiceItems, value);
        }
        public List<IPickerItemModel> ServiceItems
        {
            get => _ServiceItems;
            set => SetProperty(ref _ServiceItems, value);
        }
        public EJPickerItemViewModel SelectedServiceItem
        {
            get => _SelectedServiceItem;
            set
            {
                if (_SelectedServiceItem == value)
                {
                    return;
                }
                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _SelectedServiceItem, value);
                // Example: choosing the item whose Option is "ej.create.service_item_types.other"
                // gives IsOtherServiceItem true and IsMinimumMaximumSizeLabelVisible false. Any
                // other item gives false and true, and null gives false for both.
                IsOtherServiceItem = (_SelectedServiceItem is not null) && _SelectedServiceItem?.Option == "ej.create.service_item_types.other";

                IsMinimumMaximumSizeLabelVisible = (_SelectedServiceItem is not null) && _SelectedServiceItem?.Option != "ej.create.service_item_types.other";

                OnPropertyChanged();
                // The visibility flag is raised by name here on top of its own setter.
                OnPropertyChanged(nameof(IsMinimumMaximumSizeLabelVisible));
            }
        }
        public string ServiceItemDescription
        {
            get => _ServiceItemDescription;
            set
            {
                if (_ServiceItemDescription.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetPropertyWith(ref _ServiceItemDescription, value);
            }
        }
        public bool WasVisitedOtherServiceItem
        {
            get => _WasVisitedOtherServiceItem;
            set => SetProperty(ref _WasVisitedOtherServiceItem, value);
        }
        public bool IsValidMinimumSizeLabel
        {
            get => _IsValidMinimumSizeLabel;
            set => SetProperty(ref _IsValidMinimumSizeLabel, value);
        }
        public string MinimumSize
        {
            get => _MinimumSize;
            set
            {
                if (_MinimumSize.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetPropertyWith(ref _MinimumSize, value);
            }
        }
        public bool WasVisitedMinimumSize
        {
            get => _WasVisitedMinimumSize;
            set
            {
                // Unlike the other visited flags, a new value here also sets IsChanged and
                // IsChangedDuringDuplicateAction.
                if (_WasVisitedMinimumSize.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetPropertyWith(ref _WasVisitedMinimumSize, value);
            }
        }
        public bool IsValidMaximumSizeLabel
        {
            get => _IsValidMaximumSizeLabel;
            set => SetProperty(ref _IsValidMaximumSizeLabel, value);
        }
        public string MaximumSize
        {
            get => _MaximumSize;
            set
            {
                if (_MaximumSize.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetPropertyWith(ref _MaximumSize, value);
            }
        }
        public bool WasVisitedMaximumSize
        {
            get => _WasVisitedMaximumSize;
            set
            {
                // Like WasVisitedMinimumSize, a new value here also counts as an edit.
                if (_WasVisitedMaximumSize.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetPropertyWith(ref _WasVisitedMaximumSize, value);
            }
        }
        public string MaximumSizeErrorLabel
        {
            get => _MaximumSizeErrorLabel;
            set
            {
                if (_MaximumSizeErrorLabel.Equals(value))
                {
                    return;
                }

                // Assigning a different error text also counts as an edit.
                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetPropertyWith(ref _MaximumSizeErrorLabel, value);
            }
        }
        public string ApplicationDetailsDescription
        {
            get => _ApplicationDetailsDescription;
            set
            {
                if (_ApplicationDetailsDescription.Equals(value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetPropertyWith(ref _ApplicationDetailsDescription, value);
            }
        }
        public bool WasVisitedOtherApplicationDetails
        {
            get => _WasVisitedOtherApplicationDetails;
            set => SetProperty(ref _WasVisitedOtherApplicationDetails, value);
        }
        public bool IsOtherServiceItem
        {
            get => _IsOtherServiceItem;
            set
            {
                // ClearServiceItemDescription is given to SetProperty as its callback, and it
                // empties the description and both size fields.
                SetProperty(ref _IsOtherServiceItem, value, ClearServiceItemDescription);
            }
        }
        public bool IsOtherApplicationDetails
        {
            get => _IsOtherApplicationDetails;
            set
            {
                SetProperty(ref _IsOtherApplicationDetails, value, ClearApplicationDetailsDescription);
            }
        }
        public bool IsMinimumMaximumSizeLabelVisible
        {
            get => _IsMinimumMaximumSizeLabelVisible;
            set => SetProperty(ref _IsMinimumMaximumSizeLabelVisible, value);
        }
        /// <summary>
        /// The labels are translated on each read, so they follow the current language without
        /// being stored.
        /// </summary>
        public string ApplicationDetailsLabel => _translateExtensionService.Translate("ej.create.endo_shield_application");
        public string ServiceItemLabel => _translateExtensionService.Translate("ej.create.service_item");
        public string MinimumSizeLabel => _translateExtensionService.Translate("ej.create.service_item_minimum_size");
        public string MaximumSizeLabel => _translateExtensionService.Translate("ej.create.service_item_maximum_size");
        /// <summary>
        /// The "RequiredField" translation is used as a format string, and the translated field
        /// name is its first argument.
        /// </summary>
        public string ApplicationDetailsErrorLabel => string.Format(_translateExtensionService.Translate("RequiredField"), _translateExtensionService.Translate("ej.create.endo_shield_application"));
        public string ServiceItemsErrorLabel => string.Format(_translateExtensionService.Translate("RequiredField"), _translateExtensionService.Translate("ej.create.service_item"));
        #endregion Properties

        #region Validate

        public override Task Validate()
        {
            // These flags are set before any check so that the view can show required errors even
            // when validation stops early.
            WasVisitedApplicationDetails = true;
            WasVisitedMinimumSize = true;
            WasVisitedMaximumSize = true;

            // The service-item error is marked only after an application is chosen, so an empty
            // form reports the first picker alone.
            if (SelectedApplicationDetails is not null)
            {
                WasVisitedServiceItems = true;
            }

            // The checks run in order: no application gives IsValid false, and the service item is
            // never looked at.
            IsValid = SelectedApplicationDetails != null;

            if (!IsValid)
            {
                return Task.CompletedTask;
            }

            IsValid = SelectedServiceItem != null;

            if (!IsValid)
            {
                return Task.CompletedTask;
            }

            // Base validation runs only when both selections exist; the size text does not affect
            // IsValid here.
            return base.Validate();
        }
        #endregion Validate

        #region ClearData
        public override void ClearData()
        {
            // Nulling the selections goes through their setters, which switch off the other and
            // size-visibility flags.
            SelectedApplicationDetails = null;
            ApplicationDetailsDescription = string.Empty;
            SelectedServiceItem = null;
            ServiceItemDescription = string.Empty;
            MinimumSize = string.Empty;
            MaximumSize = string.Empty;
            // IsChanged is reset after the clears because each setter above sets it to true;
            // IsChangedDuringDuplicateAction is left as it is.
            IsChanged = false;
            WasVisitedApplicationDetails = false;
            WasVisitedOtherApplicationDetails = false;
            WasVisitedOtherServiceItem = false;
            WasVisitedOtherServiceItem = false;
            WasVisitedMinimumSize = false;
            WasVisitedMaximumSize = false;
        }

        /// <summary>
        /// The sizes are cleared here as well because they only apply while a non-"other" service
        /// item is chosen.
        /// </summary>
        private void ClearServiceItemDescription()
        {
            ServiceItemDescription = string.Empty;
            MinimumSize = string.Empty;
            MaximumSize = string.Empty;
        }

        private void ClearApplicationDetailsDescription()
        {
            ApplicationDetailsDescription = string.Empty;
        }
        #endregion ClearData

        #region ApplyDuplicate
        internal override void ApplyDuplicate(enApplicationType applicationType, ProfessionalServiceInfo professionalServiceInfo)
        {
            // Once the user has edited any field, the copy is skipped so their input is not
            // overwritten.
            if (IsChangedDuringDuplicateAction)
            {
                return;
            }

            ProfessionalServiceBase professionalServiceBase = professionalServiceInfo.ProfessionalServiceBaseObject;

            // Records of any other type leave the form untouched.
            if (professionalServiceBase is EndoShieldEJ endoShieldEJ)
            {
                // An empty stored value keeps the current selection. Otherwise First picks the
                // option with the same Value and throws InvalidOperationException if none matches.
                // The as-cast yields null when the option is not an EJPickerItemViewModel.
                SelectedApplicationDetails = endoShieldEJ.EndoShieldApplication.IsNotNullOrEmpty()
                                            ? EndoShieldApplicationDetails.First(x => x.Value == endoShieldEJ.EndoShieldApplication) as EJPickerItemViewModel
                                            : SelectedApplicationDetails;
                // The text is assigned after the selection so that clearing triggered by the
                // selection's "other" flag cannot wipe the copied value; null becomes empty.
                ApplicationDetailsDescription = endoShieldEJ.EndoShieldApplicationOther ?? string.Empty;

                SelectedServiceItem = endoShieldEJ.EndoShieldServiceItem.IsNotNullOrEmpty()
                                      ? ServiceItems.First(x => x.Value == endoShieldEJ.EndoShieldServiceItem) as EJPickerItemViewModel
                                      : SelectedServiceItem;
                ServiceItemDescription = endoShieldEJ.EndoShieldServiceOther ?? string.Empty;
                // The sizes come after SelectedServiceItem for the same reason, because a change
                // of its "other" flag clears them.
                MinimumSize = endoShieldEJ.MinimumSize ?? string.Empty;
                MaximumSize = endoShieldEJ.MaximumSize ?? string.Empty;
            }
        }
        #endregion ApplyDuplicate
    }
}
