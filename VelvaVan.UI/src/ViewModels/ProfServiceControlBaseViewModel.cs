/*
 * Abstract base for one step of the professional-service form. It holds the application type and a
 * flag that subclass setters raise when the user changes a field. ApplyDuplicate is the hook
 * through which a step can take values from an existing service; the empty default leaves steps
 * that do not override it unchanged.
 */
using System;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;


namespace VelvaVan.UI.ViewModels
{
    public abstract class ProfServiceControlBaseViewModel : BaseValidatableStepperItemViewModel
    {
        private enApplicationType _ApplicationType;

        public enApplicationType ApplicationType
        {
            get
            {
                return this._ApplicationType;
            }

            set
            {
                Action afterChangeAction = null;
                Func<enApplicationType, enApplicationType, bool> comparer = null;
                this.SetProperty<enApplicationType>(ref this._ApplicationType, value, "ApplicationType", afterChangeAction, comparer);
            }
        }

        /// <summary>
        /// Once true, RatingViewModel.ApplyDuplicate returns at once, so copying from another
        /// service does not overwrite a value already chosen.
        /// </summary>
        private bool _IsChangedDuringDuplicateAction;

        public bool IsChangedDuringDuplicateAction
        {
            get
            {
                return this._IsChangedDuringDuplicateAction;
            }

            set
            {
                Action afterChangeAction = null;
                Func<bool, bool, bool> comparer = null;
                this.SetProperty<bool>(ref this._IsChangedDuringDuplicateAction, value, "IsChangedDuringDuplicateAction", afterChangeAction, comparer);
            }
        }

        /// <summary>
        /// Receives the target application type and the source service; overrides copy what they
        /// need from professionalServiceInfo.
        /// </summary>
        internal virtual void ApplyDuplicate(enApplicationType applicationType, ProfessionalServiceInfo professionalServiceInfo)
        { }
    }
}
