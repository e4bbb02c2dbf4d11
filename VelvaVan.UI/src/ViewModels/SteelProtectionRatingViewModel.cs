/*
 * A view model for choosing a steel-protection rating from a picker, with a free-text description
 * when the "other" option is chosen. Setting SelectedRating recomputes IsOtherRating.
 * IsOtherRating's SetProperty is given ClearIsOtherRating, which empties the description. Validate
 * marks both fields visited and requires a selection, plus a non-empty description when "other" is
 * chosen. ApplyDuplicate copies the rating and description from a SteelProtectionEJ entity, unless
 * the user has already edited something.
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
    public class SteelProtectionRatingViewModel : ProfServiceControlBaseViewModel
    {
        #region Fields
        /// <summary>
        /// Supplied from outside through the Ratings property; ApplyDuplicate looks up items in it
        /// by Value.
        /// </summary>
        private List<IPickerItemModel> _Ratings;
        /// <summary>
        /// Typed as EJPickerItemViewModel although Ratings holds IPickerItemModel, so
        /// ApplyDuplicate has to cast the item it finds.
        /// </summary>
        private EJPickerItemViewModel _SelectedRating;
        private bool _WasVisitedRating = false;

        /// <summary>
        /// Starts empty; a duplicate may store null, which the setter's string.Equals allows.
        /// </summary>
        private string _RatingDescription = string.Empty;
        private bool _WasVisitedOtherRating = false;
        private bool _IsOtherRating = false;
        #endregion


        #region Constructors
        public SteelProtectionRatingViewModel()
        {
        }
        #endregion


        #region Commands
        #endregion


        #region Properties
        public List<IPickerItemModel> Ratings
        {
            get => _Ratings;
            set => SetProperty(ref _Ratings, value);
        }
        public EJPickerItemViewModel SelectedRating
        {
            get => _SelectedRating;
            set
            {
                // Compared by reference; selecting the same item again returns without marking the
                // form changed.
                if (_SelectedRating == value)
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _SelectedRating, value);
                // True only when the chosen option key is exactly "ej.create.other"; clearing the
                // selection makes it false.
                IsOtherRating = _SelectedRating != null && _SelectedRating?.Option == "ej.create.other";
                OnPropertyChanged(nameof(IsOtherRating));
            }
        }
        public bool WasVisitedRating
        {
            get => _WasVisitedRating;
            set => SetProperty(ref _WasVisitedRating, value);
        }
        public string RatingDescription
        {
            get => _RatingDescription;
            set
            {
                if (string.Equals(_RatingDescription, value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _RatingDescription, value);
            }
        }
        public bool WasVisitedOtherRating
        {
            get => _WasVisitedOtherRating;
            set => SetProperty(ref _WasVisitedOtherRating, value);
        }
        public bool IsOtherRating
        {
            get => _IsOtherRating;
            // ClearIsOtherRating is passed to SetProperty here, and it empties RatingDescription.
            set => SetProperty(ref _IsOtherRating, value, nameof(IsOtherRating), ClearIsOtherRating);
        }


        // LOCALIZABLES
        public string OtherRatingLabel
        {
            get => _translateExtensionService.Translate("ej.create.other_rating");
        }
        public string RatingLabel
        {
            get => _translateExtensionService.Translate("ej.create.rating");
        }
        public string RatingErrorLabel
        {
            get => _translateExtensionService.Translate("ej.create.error.generic.required");
        }
        #endregion


        #region Methods
        /// <summary>
        /// SelectedRating = null also sets IsOtherRating to false; IsChanged is reset after the
        /// setters, which would otherwise leave it true.
        /// </summary>
        public override void ClearData()
        {
            // Reset the variables
            SelectedRating = null;
            RatingDescription = string.Empty;
            IsChanged = false;
            WasVisitedRating = false;
            WasVisitedOtherRating = false;
        }

        private void ClearIsOtherRating()
        {
            RatingDescription = string.Empty;
        }

        /// <summary>
        /// Example: "other" is selected and RatingDescription is empty, so IsValid starts as true
        /// and is then ANDed with false. Both visited flags are set first so required-field errors
        /// can show.
        /// </summary>
        public override Task Validate()
        {
            WasVisitedRating = true;
            WasVisitedOtherRating = true;
            IsValid = SelectedRating != null;
            if (IsOtherRating)
            {
                IsValid &= !string.IsNullOrEmpty(RatingDescription);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns at once once any edit has been recorded. SelectedRating is set before
        /// RatingDescription, so a description cleared through the IsOtherRating callback is then
        /// filled from the entity.
        /// </summary>
        internal override void ApplyDuplicate(enApplicationType applicationType, Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo professionalServiceInfo)
        {
            if (IsChangedDuringDuplicateAction)
            {
                return;
            }

            Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceBase professionalServiceBase = professionalServiceInfo.ProfessionalServiceBaseObject;
            var steelProtectionEJ = professionalServiceBase as Standard.Models.App.Entities.ProfessionalServices.SteelProtectionEJ;
            if (steelProtectionEJ != null)
            {
                // Ratings must already be set and hold an item whose Value matches, or First
                // throws. An item that is not an EJPickerItemViewModel becomes null. An empty or
                // null entity rating keeps the current selection.
                SelectedRating = steelProtectionEJ.SteelProtectionRating.IsNotNullOrEmpty() ? Ratings.First(x => x.Value == steelProtectionEJ.SteelProtectionRating) as EJPickerItemViewModel : SelectedRating;
                RatingDescription = steelProtectionEJ.SteelProtectionOtherRating;
            }
        }
        #endregion
    }
}
