/*
 * Picker entry for an environment. It keeps a key in Option and a name in Value, and shows Value
 * directly as its display text. It tracks selection and builds its automation id from the key.
 */
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Models.Contracts;

namespace VelvaVan.Core.Models.App.Models
{
    public class EnvironmentModel : IPickerItemModel, ISelectable
    {
        public EnvironmentModel(string key, string name)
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
        /// For example, key "Dev" gives "ID_Dev". A null key gives just "ID_".
        /// </summary>
        public string AutomationId { get => "ID_" + Option; }
        #endregion
    }
}
