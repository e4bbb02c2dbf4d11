/*
 * Picker item data whose Option can be set only during initialization. ApplicationType tags the
 * item.
 */
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.Core.Models.App.Models
{
    public class EJPickerItemDataModel
    {
        public string Option { get; init; }

        public string Value { get; set; }

        public string ValueOld { get; set; }

        /// <summary>
        /// Resolves the translate service and translates Option again on every read, so the text
        /// follows the current translation.
        /// </summary>
        public string DisplayValue { get => DependencyService.Instance.Get<ITranslateExtensionService>().Translate(Option); }

        public enApplicationType ApplicationType { get; set; }
    }
}
