/*
 * Wraps a picker model for display, copying its Option, DisplayValue and AutomationId once at
 * construction, so later changes to the model do not show here.
 */
using VelvaVan.Standard.Models.App.Entities;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Models.Contracts;
using VelvaVan.Standard.Models.Contracts;

namespace VelvaVan.UI.ViewModels
{
    public class PickerItemViewModel<T> : BaseApplicationViewModelItem<T>, IPickerItemModel, ISelectable
        where T : IPickerItemModel
    {
        public string Option { get ; set;}
        public string DisplayValue { get; }
        public string Value { get; set;}
        public string ValueOld { get; set;}
        /// <summary>
        /// The explicit interface member returns the base item's AutomationId, which the
        /// constructor copies from the model.
        /// </summary>
        string IPickerItemModel.AutomationId => this.AutomationId;

        public PickerItemViewModel(T model)
            :base(model)
        {
            Option = model.Option;
            DisplayValue = model.DisplayValue;
            Value = Value;
            this.AutomationId = model.AutomationId;
        }
    }
}
