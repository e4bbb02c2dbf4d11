/*
 * Wraps a key and name pair as a selectable picker item; the constructor stores key in Option and
 * name in Value, which DisplayValue mirrors.
 */
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Models.Contracts;

namespace VelvaVan.Standard.Models.App.Models
{
    public class CurrencyModel : IPickerItemModel, ISelectable
    {
        public CurrencyModel(string key, string name)
        {
            Option = key;
            Value = name;
        }

        public string Option { get; set; }
        public string DisplayValue => Value;
        public string Value { get; set; }
        public string ValueOld { get; set; }
        public bool IsSelected { get; set; }
        /// <summary>
        /// With Option "USD", this yields "ID_USD".
        /// </summary>
        public string AutomationId => $"ID_{Option}";
    }
}
