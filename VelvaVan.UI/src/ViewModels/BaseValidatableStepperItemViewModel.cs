/*
 * Base for the control of one step in a stepped page. IsValid starts true and the default Validate
 * keeps it true, so a step without an override never blocks Next; subclasses override Validate and
 * supply ClearData.
 */
using System.Threading.Tasks;

namespace VelvaVan.UI.ViewModels
{
    public abstract class BaseValidatableStepperItemViewModel : BaseApplicationViewModel
    {
        protected bool _IsValid;
        private bool _IsChanged;

        protected BaseValidatableStepperItemViewModel()
        {
            IsValid = true;
        }

        public bool IsValid
        {
            get => _IsValid;
            set => SetProperty(ref _IsValid, value);
        }

        public bool IsChanged
        {
            get => _IsChanged;
            set => SetProperty(ref _IsChanged, value);
        }

        public virtual Task Validate()
        {
            IsValid = true;
            return Task.CompletedTask;
        }

        public abstract void ClearData();
    }
}
