/*
 * Wraps a key and name pair as a selectable picker item; the constructor stores key in Option and
 * name in Value, and DisplayValue returns Value.
 */
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Models.Contracts;

namespace VelvaVan.Standard.Models.App.Models
{
    public class UnitModel : IPickerItemModel, ISelectable
    {
        public UnitModel(string key, string name)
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
        /// With Option "kg", this yields "ID_kg".
        /// </summary>
        public string AutomationId => $"ID_{Option}";
    }
}
