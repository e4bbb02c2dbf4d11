/*
 * Adapts a country phone code entity for picker lists. Its display text and value both start as
 * the entity's display country code, and its automation id is "ID_" followed by the entity's
 * country.
 */
using VelvaVan.Core.Models.Contracts;
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Models.Contracts;

namespace VelvaVan.UI.ViewModels
{
    public class CountryPhoneCodesItemViewModel : BaseApplicationViewModelItem<ICountryPhoneCode>, IPickerItemModel, ISelectable
    {
        public CountryPhoneCodesItemViewModel(ICountryPhoneCode countryPhoneCode) : base(countryPhoneCode)
        {
            DisplayValue = countryPhoneCode.displayCountryCode;
            Value = countryPhoneCode.displayCountryCode;
            AutomationId = $"ID_{countryPhoneCode.country}";
        }

        public string Option { get; set; }
        public string DisplayValue { get; }
        public string Value { get; set; }
        public string ValueOld { get; set; }
        /// <summary>
        /// The picker interface's AutomationId is implemented explicitly by forwarding to the
        /// inherited AutomationId.
        /// </summary>
        string IPickerItemModel.AutomationId => AutomationId;
    }
}
