/*
 * Wraps an ICountry as a selectable picker item, deriving the title, index letter, automation id
 * and flag icon from the country's name and code.
 */
using System.Linq;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Models.Contracts;

namespace VelvaVan.UI.ViewModels
{
    public class CountryItemViewModel : BaseApplicationViewModelItem<ICountry>, IPickerItemModel, ISelectable
    {
        #region Properties
        /// <summary>
        /// Hides the base Option with its own empty-string default.
        /// </summary>
        public new string Option { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
        public string ValueOld { get; set; } = string.Empty;
        #endregion

        #region Constructor
        public CountryItemViewModel(ICountry country) : base(country)
        {
            Title = country.Name;
            // The index letter is the upper-cased first character, so "norway" gives "N". An empty
            // name would throw in First().
            Description = country.Name.First().ToString().ToUpper();
            SubTitle = "Country";
            AutomationId = "ID_" + country.Name;
            // The icon name is built from the code, so code "NO" resolves "NO.svg".
            Image = VelvaVan.Core.Constants.Icons.GetFullResourceIconName($"{country.Code}.svg");
        }
        #endregion

        public string DisplayValue => Title;

        public double ImageSize { get; set; }
        public double FrameWidth { get; set; }

        /// <summary>
        /// Explicit interface member that returns the base AutomationId, for example "ID_Norway".
        /// </summary>
        string IPickerItemModel.AutomationId
        {
            get { return AutomationId; }
        }
    }
}
