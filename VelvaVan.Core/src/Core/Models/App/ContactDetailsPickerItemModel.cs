/*
 * Picker entry for contact details. It keeps a key in Option and a name in Value, and shows Value
 * as its display text. It also tracks whether it is selected and builds its automation id from the
 * key.
 */
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Models.Contracts;

namespace VelvaVan.Core.Models.App
{
    public class ContactDetailsPickerItemModel : IPickerItemModel, ISelectable
    {
        public ContactDetailsPickerItemModel(string key, string name)
        {
            Option = key;
            Value = name;
        }
        #region IPickerItemModel implementation
        public string Option { get; set; }
        public string DisplayValue { get => Value; }
        #endregion

        #region IPickerItemModel implementation
        public string Value { get; set; }
        public string ValueOld { get; set; }
        #endregion

        #region ISelectable implementation
        public bool IsSelected { get; set; }
        #endregion

        #region IAutomationView implementation
        /// <summary>
        /// For example, key "Email" gives "ID_Email". A null key gives "ID_".
        /// </summary>
        public string AutomationId { get => "ID_" + Option; }
        #endregion
    }
}
