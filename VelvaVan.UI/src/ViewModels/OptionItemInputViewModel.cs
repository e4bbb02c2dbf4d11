/*
 * An option that takes a typed value. It is labelled with its translated name and a millimetre
 * unit, and holds the allowed range from the model's last Input entry.
 */
using VelvaVan.Standard.Models.App.Search;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.MVVM.ViewModels;
using System.Linq;

namespace VelvaVan.UI.ViewModels
{
    public class OptionItemInputViewModel : OptionItemViewModel
    {
        private string _InputValue;
        private double _MinValue;
        private double _MaxValue;

        public OptionItemInputViewModel(CommonSearchOption model, CommonSearchOption parentModel) : base(model, parentModel)
        {
            var input = model.Inputs?.LastOrDefault();
            // Without Inputs or entries, the range is 0 to 0.
            MinValue = input?.Min ?? 0;
            MaxValue = input?.Max ?? 0;
        }

        protected override void UpdateTranslationsProtected()
        {
            base.UpdateTranslationsProtected();
            Title = _translateExtensionService.Translate(Model.TranslationKey) + ", " + _translateExtensionService.Translate("millimeter");
            // AutomationId follows the translated Title, so it changes with the language.
            AutomationId = this.Title;
        }

        public string InputValue { get => _InputValue; set => SetProperty(ref _InputValue, value); }
        public double MinValue { get => _MinValue; set => SetProperty(ref _MinValue, value); }
        public double MaxValue { get => _MaxValue; set => SetProperty(ref _MaxValue, value); }
    }
}
