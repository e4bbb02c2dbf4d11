/*
 * Picker entry for a secondary search filter. It pairs an option and its shown value with the
 * AdditionalFilter it stands for, so a selected entry leads back to its filter. It also tracks
 * selection and builds an automation id.
 */
using VelvaVan.Data.Models.App.Search;
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Models.Contracts;

namespace VelvaVan.Core.Models.App.Models
{
    public class SecondaryFilterModel : IPickerItemModel, ISelectable
    {
        /// <summary>
        /// Value is also the display text. Filter is stored as given and may be null.
        /// </summary>
        public SecondaryFilterModel(string option, string value, AdditionalFilter filter)
        {
            Option = option;
            Value = value;
            Filter = filter;
        }

        public string Option { get; set; }

        public string DisplayValue { get => Value; }

        public string Value { get; set; }

        public string ValueOld { get; set; }

        #region ISelectable implementation
        public bool IsSelected { get; set; }
        #endregion

        #region IAutomationView implementation
        /// <summary>
        /// For example, option "Status" gives "ID_Status".
        /// </summary>
        public string AutomationId { get => "ID_" + Option; }
        #endregion

        public AdditionalFilter Filter { get; set; }
    }
}
