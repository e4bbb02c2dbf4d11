/*
 * A steel protection request page that collects an application detail, a product detail, a service
 * item and the service item dimensions. Each picker list is assigned from outside, and the user or
 * ApplyDuplicate then picks from it. Choosing the "other" option of the application or service
 * item picker turns on an IsOther flag, which shows a free-text field. Clearing that flag empties
 * the field again. Every user-editable setter marks the form changed and blocks later duplication.
 * Validate and ClearData work over the same visited flags, and ApplyDuplicate needs the picker
 * lists to be filled before it runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using XamarinEssentials = Xamarin.Essentials;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// Holds the application, product and service item pickers, with free-text fields for the
    /// "other" choices and the service item dimensions.
    /// </summary>
    public class SteelProtectionApplicationDetailsViewModel : ProfServiceControlBaseViewModel
    {
        #region Fields
        /// <summary>
        /// ApplyDuplicate searches this list by Value and casts the match to EJPickerItemViewModel.
        /// It stays null until a caller assigns it.
        /// </summary>
        private List<IPickerItemModel> _ApplicationDetails;
        /// <summary>
        /// The user's current choice. The setter compares it with the new value before doing any
        /// work.
        /// </summary>
        private EJPickerItemViewModel _SelectedApplicationDetail;
        /// <summary>
        /// Decides whether the error hint shows. Validate sets it to true and ClearData sets it
        /// back to false.
        /// </summary>
        private bool _WasVisitedApplicationDetails = false;

        private string _OtherApplicationDetail = string.Empty;
        private bool _WasVisitedOtherApplicationDetail = false;
        /// <summary>
        /// Derived from the selected application detail, never typed in directly. The view reads it
        /// to show the free-text field.
        /// </summary>
        private bool _IsOtherApplicationDetail = false;

        private List<IPickerItemModel> _ProductDetails;
        private EJPickerItemViewModel _SelectedProductDetail;
        private bool _WasVisitedProductDetails = false;

        private List<IPickerItemModel> _ServiceItems;
        private EJPickerItemViewModel _SelectedServiceItem;
        private bool _WasVisitedServiceItems = false;

        private bool _IsOtherServiceItem = false;
        /// <summary>
        /// This is a public field, so writing it directly skips the property setter, the IsChanged
        /// flags and change notification.
        /// </summary>
        public string _OtherServiceItem = string.Empty;
        private bool _WasVisitedOtherServiceItem = false;

        /// <summary>
        /// Also a public field; only the ServiceItemDimentions property marks the form changed and
        /// notifies the view.
        /// </summary>
        public string _ServiceItemDimentions = string.Empty;
        private bool _WasVisitedServiceItemDimentions = false;
        #endregion


        #region Constructors
        /// <summary>
        /// Nothing is loaded here, so all three picker lists start null.
        /// </summary>
        public SteelProtectionApplicationDetailsViewModel()
        {
        }
        #endregion


        #region Commands
        #endregion


        #region Properties
        public List<IPickerItemModel> ApplicationDetails
        {
            get => _ApplicationDetails;
            set => SetProperty(ref _ApplicationDetails, value);
        }
        public EJPickerItemViewModel SelectedApplicationDetail
        {
            get => _SelectedApplicationDetail;
            set
            {
                // Re-selecting the current item returns here, so it neither marks the form changed
                // nor touches the other text.
                if (_SelectedApplicationDetail == value)
                {
                    return;
                }
                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _SelectedApplicationDetail, value);
                // The free-text field is shown only for the "other" option; leaving it clears
                // OtherApplicationDetail through the SetProperty callback.
                IsOtherApplicationDetail = _SelectedApplicationDetail != null && _SelectedApplicationDetail?.Option == "ej.create.steel_protection_application_type.other";
                // Raised again after the flag is set, so bindings re-read IsOtherApplicationDetail
                // after every new selection.
                OnPropertyChanged(nameof(IsOtherApplicationDetail));
            }
        }
        public bool WasVisitedApplicationDetails
        {
            get => _WasVisitedApplicationDetails;
            set => SetProperty(ref _WasVisitedApplicationDetails, value);
        }
        public string OtherApplicationDetail
        {
            get => _OtherApplicationDetail;
            set
            {
                // Uses string equality, so a null from ApplyDuplicate replaces an empty string and
                // is stored as null. Validate counts null as empty.
                if (_OtherApplicationDetail == value)
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _OtherApplicationDetail, value);
                // A second notification for the same property, following the one SetProperty may
                // already have sent.
                OnPropertyChanged(nameof(OtherApplicationDetail));
            }
        }
        public bool WasVisitedOtherApplicationDetail
        {
            get => _WasVisitedOtherApplicationDetail;
            set => SetProperty(ref _WasVisitedOtherApplicationDetail, value);
        }
        public bool IsOtherApplicationDetail
        {
            get => _IsOtherApplicationDetail;
            // ClearIsOtherApplicationDetail runs as the change callback, so switching away from
            // "other" empties the typed text.
            set => SetProperty(ref _IsOtherApplicationDetail, value, nameof(IsOtherApplicationDetail), ClearIsOtherApplicationDetail);
        }
        public List<IPickerItemModel> ProductDetails
        {
            get => _ProductDetails;
            set => SetProperty(ref _ProductDetails, value);
        }
        public EJPickerItemViewModel SelectedProductDetail
        {
            get => _SelectedProductDetail;
            set
            {
                if (_SelectedProductDetail == value)
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _SelectedProductDetail, value);
                // Unlike the other two pickers, the product detail has no "other" option and no
                // free-text field.
                OnPropertyChanged(nameof(SelectedProductDetail));
            }
        }
        public bool WasVisitedProductDetails
        {
            get => _WasVisitedProductDetails;
            set => SetProperty(ref _WasVisitedProductDetails, value);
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
                // Same rule as the application detail: only the "other" service item option opens
                // the free-text field.
                IsOtherServiceItem = _SelectedServiceItem != null && _SelectedServiceItem?.Option == "ej.create.steel_protection_service_item.other";
                // For example, moving from the "other" service item to any other item, or to null,
                // sets the flag to false and empties OtherServiceItem.
                OnPropertyChanged(nameof(IsOtherServiceItem));
            }
        }
        public bool WasVisitedServiceItems
        {
            get => _WasVisitedServiceItems;
            set => SetProperty(ref _WasVisitedServiceItems, value);
        }
        public bool IsOtherServiceItem
        {
            get => _IsOtherServiceItem;
            // ClearIsOtherServiceItem empties OtherServiceItem when the "other" option is dropped.
            set => SetProperty(ref _IsOtherServiceItem, value, nameof(IsOtherServiceItem), ClearIsOtherServiceItem);
        }
        public string OtherServiceItem
        {
            get => _OtherServiceItem;
            set
            {
                if (_OtherServiceItem == value)
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                // This setter also runs when ClearIsOtherServiceItem empties the text, so an
                // automatic clear marks the form changed too.
                SetProperty(ref _OtherServiceItem, value);
                OnPropertyChanged(nameof(OtherServiceItem));
            }
        }
        public bool WasVisitedOtherServiceItem
        {
            get => _WasVisitedOtherServiceItem;
            set => SetProperty(ref _WasVisitedOtherServiceItem, value);
        }
        public string ServiceItemDimentions
        {
            get => _ServiceItemDimentions;
            set
            {
                if (_ServiceItemDimentions == value)
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                // Kept as free text with no format check. Validate only requires it to be
                // non-empty.
                SetProperty(ref _ServiceItemDimentions, value);
                OnPropertyChanged(nameof(ServiceItemDimentions));
            }
        }
        public bool WasVisitedServiceItemDimentions
        {
            get => _WasVisitedServiceItemDimentions;
            set => SetProperty(ref _WasVisitedServiceItemDimentions, value);
        }


        // LOCALIZABLES
        public string ApplicationDetailsLabel
        {
            get => _translateExtensionService.Translate("ej.create.application_details");
        }
        public string ProductDetailsLabel
        {
            get => _translateExtensionService.Translate("ej.create.product_details");
        }
        public string ServiceItemsLabel
        {
            get => _translateExtensionService.Translate("ej.create.service_item");
        }
        public string ServiceItemDimensionLabel
        {
            get => _translateExtensionService.Translate("ej.create.service_item_dimensions");
        }
        #endregion


        #region Methods
        /// <summary>
        /// Clearing the selections drives the IsOther flags back to false, which in turn empties
        /// their free-text fields.
        /// </summary>
        public override void ClearData()
        {
            // Reset the variables
            SelectedApplicationDetail = null;
            // Clearing the product detail does nothing else, because it has no IsOther flag.
            SelectedProductDetail = null;
            SelectedServiceItem = null;
            // Emptied directly as well, so the text is cleared even when the service item flag was
            // already false.
            OtherServiceItem = string.Empty;
            ServiceItemDimentions = string.Empty;
            // Reset after the setters, which all set IsChanged to true.
            IsChanged = false;
            // Reset last so a fresh form shows no error hints until the user leaves a field or
            // Validate runs.
            WasVisitedApplicationDetails = false;
            WasVisitedProductDetails = false;
            WasVisitedServiceItems = false;
            WasVisitedServiceItemDimentions = false;
            WasVisitedOtherApplicationDetail = false;
            WasVisitedOtherServiceItem = false;
        }

        /// <summary>
        /// Writes through the property, so the clear also sets IsChanged and
        /// IsChangedDuringDuplicateAction.
        /// </summary>
        private void ClearIsOtherApplicationDetail()
        {
            OtherApplicationDetail = string.Empty;
        }

        private void ClearIsOtherServiceItem()
        {
            OtherServiceItem = string.Empty;
        }

        /// <summary>
        /// Marks every field visited so that all error hints show at once, then requires
        /// dimensions, an application detail and a service item.
        /// </summary>
        public override Task Validate()
        {
            WasVisitedServiceItemDimentions = true;
            WasVisitedApplicationDetails = true;
            WasVisitedProductDetails = true;
            WasVisitedServiceItems = true;
            WasVisitedOtherApplicationDetail = true;
            WasVisitedOtherServiceItem = true;
            // The product detail is not required here.
            IsValid = !string.IsNullOrEmpty(ServiceItemDimentions);
            // For example, dimensions "2x4" with an application detail but no service item gives
            // true, then true, then false, so IsValid ends up false.
            IsValid &= SelectedApplicationDetail != null;
            IsValid &= SelectedServiceItem != null;
            // The "other" free-text fields are required only while their "other" option is picked.
            if (IsOtherApplicationDetail)
            {
                // If "other" is picked with no typed text, IsValid becomes false even when every
                // required picker is filled.
                IsValid &= !string.IsNullOrEmpty(OtherApplicationDetail);
            }
            if (IsOtherServiceItem)
            {
                IsValid &= !string.IsNullOrEmpty(OtherServiceItem);
            }

            // All checks run synchronously, so a completed task is returned.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Copies the picker choices and texts from an earlier steel protection request unless this
        /// page was already edited.
        /// </summary>
        internal override void ApplyDuplicate(enApplicationType applicationType, Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo professionalServiceInfo)
        {
            // ApplyDuplicate sets the same properties whose setters turn this flag on. After one
            // copy, any later call on this page returns here.
            if (IsChangedDuringDuplicateAction)
            {
                return;
            }

            // The `as` cast gives null for any other service type, and then nothing is copied.
            Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceBase professionalServiceBase = professionalServiceInfo.ProfessionalServiceBaseObject;
            var steelProtectionEJ = professionalServiceBase as Standard.Models.App.Entities.ProfessionalServices.SteelProtectionEJ;
            if (steelProtectionEJ != null)
            {
                // Looks up the picker item by stored value; an empty stored value keeps the
                // current selection. The picker lists must be loaded before this runs.
                SelectedApplicationDetail = steelProtectionEJ.ApplicationDetail.IsNotNullOrEmpty() ? ApplicationDetails.First(x => x.Value == steelProtectionEJ.ApplicationDetail) as EJPickerItemViewModel : SelectedApplicationDetail;
                // Set after the selection, because picking "other" clears this field through the
                // IsOther callback.
                OtherApplicationDetail = steelProtectionEJ.OtherApplicationDetail;
                // First throws if no item's Value matches the stored string, so every stored value
                // must exist in the loaded list. If the match is not an EJPickerItemViewModel, the
                // cast gives null and the selection is cleared.
                SelectedProductDetail = steelProtectionEJ.ProductDetail.IsNotNullOrEmpty() ? ProductDetails.First(x => x.Value == steelProtectionEJ.ProductDetail) as EJPickerItemViewModel : SelectedProductDetail;
                SelectedServiceItem = steelProtectionEJ.ServiceItem.IsNotNullOrEmpty() ? ServiceItems.First(x => x.Value == steelProtectionEJ.ServiceItem) as EJPickerItemViewModel : SelectedServiceItem;
                // Set after SelectedServiceItem for the same reason as OtherApplicationDetail.
                OtherServiceItem = steelProtectionEJ.OtherServiceItem;
                // Copied as stored. A null here becomes the field value, and Validate then reports
                // the dimensions as missing.
                ServiceItemDimentions = steelProtectionEJ.ServiceItemDimensions;
            }
        }
        #endregion
    }
}
