/*
 * A form step for picking the F rating from the FRating list. User choices raise both change
 * flags, and Validate passes only once an item is chosen. ApplyDuplicate fills the choice from the
 * source service's PenetrationEJ, JointEJ or CurtainWallEJ object by matching the option's Value.
 * Because ApplyDuplicate sets SelectedFRating through the same setter, a successful copy also
 * raises IsChangedDuringDuplicateAction, and later ApplyDuplicate calls then return at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;


namespace VelvaVan.UI.ViewModels
{
    public class RatingViewModel : ProfServiceControlBaseViewModel
    {
        private EJPickerItemViewModel _SelectedFRating;

        public EJPickerItemViewModel SelectedFRating
        {
            get
            {
                return this._SelectedFRating;
            }

            set
            {
                // Compared by reference, so setting the same item again raises no flags and no
                // change notice.
                if (this._SelectedFRating == value)
                {
                    return;
                }
                // Both flags are set before the value is stored, for any new value, null included.
                this.IsChanged = true;
                this.IsChangedDuringDuplicateAction = true;
                Action afterChangeAction = null;
                Func<EJPickerItemViewModel, EJPickerItemViewModel, bool> comparer = null;
                this.SetProperty<EJPickerItemViewModel>(ref this._SelectedFRating, value, "SelectedFRating", afterChangeAction, comparer);
            }
        }

        /// <summary>
        /// Set true by Validate and false by ClearData; the error label's visibility can be bound
        /// to it together with the selection.
        /// </summary>
        private bool _WasVisitedFRating;

        public bool WasVisitedFRating
        {
            get
            {
                return this._WasVisitedFRating;
            }

            set
            {
                Action afterChangeAction = null;
                Func<bool, bool, bool> comparer = null;
                this.SetProperty<bool>(ref this._WasVisitedFRating, value, "WasVisitedFRating", afterChangeAction, comparer);
            }
        }

        /// <summary>
        /// Must be filled before ApplyDuplicate runs. A null list there throws
        /// ArgumentNullException.
        /// </summary>
        private List<IPickerItemModel> _FRating;

        public List<IPickerItemModel> FRating
        {
            get
            {
                return this._FRating;
            }

            set
            {
                Action afterChangeAction = null;
                Func<List<IPickerItemModel>, List<IPickerItemModel>, bool> comparer = null;
                this.SetProperty<List<IPickerItemModel>>(ref this._FRating, value, "FRating", afterChangeAction, comparer);
            }
        }
        
        public string FRatingLabel
        {
            get
            {
                return this._translateExtensionService.Translate("ej.create.f_rating", false, false);
            }
        }

        public string FRatingErrorLabel
        {
            get
            {
                return this._translateExtensionService.Translate("ej.create.error.generic.required", false, false);
            }
        }

        public override void ClearData()
        {
            // Going through the setter raises IsChanged, so it is reset to false right after.
            // IsChangedDuringDuplicateAction is not reset here.
            this.SelectedFRating = null;
            this.IsChanged = false;
            this.WasVisitedFRating = false;
        }

        public override Task Validate()
        {
            // Validation marks the field as visited, so its error state can show even if the user
            // never touched it.
            this.WasVisitedFRating = true;
            base.IsValid = (this.SelectedFRating != null);
            return Task.CompletedTask;
        }

        internal override void ApplyDuplicate(enApplicationType applicationType, ProfessionalServiceInfo professionalServiceInfo)
        {
            if (this.IsChangedDuringDuplicateAction)
            {
                return;
            }
            // Each of the three checks uses its own type's F-rating field. An empty or null rating
            // leaves the current choice as it is.
            PenetrationEJ penetrationEJ = professionalServiceInfo.ProfessionalServiceBaseObject as PenetrationEJ;
            if (penetrationEJ != null && !string.IsNullOrEmpty(penetrationEJ.PenetrationFRating))
            {
                // First throws InvalidOperationException when no option has that Value. The cast
                // gives null when the matching item is not an EJPickerItemViewModel.
                this.SelectedFRating = (from x in this.FRating
                                        where x.Value == penetrationEJ.PenetrationFRating
                                        select x).First<IPickerItemModel>() as EJPickerItemViewModel;
            }
            JointEJ jointEJ = professionalServiceInfo.ProfessionalServiceBaseObject as JointEJ;
            if (jointEJ != null && !string.IsNullOrEmpty(jointEJ.JointFRating))
            {
                this.SelectedFRating = (from x in this.FRating
                                        where x.Value == jointEJ.JointFRating
                                        select x).First<IPickerItemModel>() as EJPickerItemViewModel;
            }
            CurtainWallEJ curtainWallEJ = professionalServiceInfo.ProfessionalServiceBaseObject as CurtainWallEJ;
            if (curtainWallEJ != null && !string.IsNullOrEmpty(curtainWallEJ.CurtainWallFRating))
            {
                this.SelectedFRating = (from x in this.FRating
                                        where x.Value == curtainWallEJ.CurtainWallFRating
                                        select x).First<IPickerItemModel>() as EJPickerItemViewModel;
            }
        }
    }
}
