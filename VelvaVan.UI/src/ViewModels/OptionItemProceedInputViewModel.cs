/*
 * An input option labelled with the translated proceed text instead of its name and unit. Range
 * and input value work as in OptionItemInputViewModel.
 */
using VelvaVan.Standard.Models.App.Search;
using System.Windows.Input;

namespace VelvaVan.UI.ViewModels
{
    public class OptionItemProceedInputViewModel : OptionItemInputViewModel
    {
        public OptionItemProceedInputViewModel(CommonSearchOption model, CommonSearchOption parentModel) : base(model,parentModel)
        {

        }

        public OptionItemProceedInputViewModel(CommonSearchOption model, ICommand selectCommand, CommonSearchOption parentModel) : this(model, parentModel)
        {
    
        }

        protected override void UpdateTranslationsProtected()
        {
            base.UpdateTranslationsProtected();
            // Runs after the base override, so this Title replaces the input label and
            // AutomationId is reset to match.
            Title = _translateExtensionService.Translate("details.proceed");
            AutomationId = this.Title;
        }

    }
}
