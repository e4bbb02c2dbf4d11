/*
 * Wraps a picker data model as a selectable item: it copies the option, values and application
 * type at construction and translates the option for display.
 */
using VelvaVan.Core.Services.Contracts;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Models.Contracts;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using VelvaVan.Core.Models.App.Models;
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.ViewModels
{
    public class EJPickerItemViewModel : BaseApplicationViewModelItem<EJPickerItemDataModel>, IPickerItemModel,ISelectable
    {
        private string _Option;
        public string Option { get { return _Option; }
            // The callback sets AutomationId to ID_ followed by the option; for example, option
            // Yes gives ID_Yes.
            set => SetProperty(ref _Option, value, () => AutomationId = $"ID_{value}");
        }

        /// <summary>
        /// Resolves the translation service on each read, so the shown text follows the current
        /// Option.
        /// </summary>
        public string DisplayValue => DependencyService.Instance.Get<ITranslateExtensionService>().Translate(Option);

        public string Value { get; set; }

        public string ValueOld { get; set; }

        public enApplicationType ApplicationType { get; set; }

        public EJPickerItemViewModel(EJPickerItemDataModel model) : base(model)
        {
            Option = model.Option;
            Value = model.Value;
            ValueOld = model.ValueOld;
            ApplicationType = model.ApplicationType;
        }

        /// <summary>
        /// Explicit implementation that exposes the inherited AutomationId through
        /// IPickerItemModel.
        /// </summary>
        string IPickerItemModel.AutomationId => AutomationId;
    }
}
