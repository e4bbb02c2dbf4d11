/*
 * Holds the detail data for a steel-protection request in the "SteelProtections" table, with each
 * property bound to a "steelProtection"-prefixed JSON key except applicationType. Keying and
 * saving come from ProfessionalServiceBase: the row shares the request's ID and is persisted
 * through its ProfessionalServiceInfo.
 */
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.Entities.ProfessionalServices
{
    [Table("SteelProtections")]
    public class SteelProtectionEJ : ProfessionalServiceBase
    {
        /// <summary>
        /// The key "applicationType" has no prefix here and matches the key used in PenetrationEJ.
        /// </summary>
        [JsonProperty("applicationType")]
        public string ApplicationType { get; set; }

        [JsonProperty("steelProtectionApplicationDetails")]
        public string ApplicationDetail { get; set; }

        [JsonProperty("steelProtectionOtherApplicationDetails")]
        public string OtherApplicationDetail { get; set; }

        [JsonProperty("steelProtectionProductDetails")]
        public string ProductDetail { get; set; }


        [JsonProperty("steelProtectionServiceItems")]
        public string ServiceItem { get; set; }

        [JsonProperty("steelProtectionOtherServiceItem")]
        public string OtherServiceItem { get; set; }


        [JsonProperty("steelProtectionServiceItemDimensions")]
        public string ServiceItemDimensions { get; set; }

        [JsonProperty("steelProtectionRating")]
        public string SteelProtectionRating { get; set; }

        [JsonProperty("steelProtectionOtherRating")]
        public string SteelProtectionOtherRating { get; set; }


        /// <summary>
        /// The key is "steelProtectionfcd" rather than PenetrationEJ's "fcd", so the two flags
        /// arrive under different names even though the property names match.
        /// </summary>
        [JsonProperty("steelProtectionfcd")]
        public bool? FirestopCustomDetail { get; set; }

        [JsonProperty("steelProtectionMultipleServiceItemDetails")]
        public string MultipleServiceItemDetails { get; set; }

        [JsonProperty("steelProtectionUnableToFullyCoatServiceItem")]
        public string UnableToFullyCoatServiceItem { get; set; }

        [JsonProperty("steelProtectionComment")]
        public string SteelProtectionComment { get; set; }


        /// <summary>
        /// Sets up nothing: every property starts as null.
        /// </summary>
        public SteelProtectionEJ()
        {

        }

        /// <summary>
        /// Returns the same label as PenetrationEJ; only RevisionEJ uses a separate key.
        /// </summary>
        public override string GetProfessionalServiceTypeTranslation()
        {
            return _translateExtensionService.Translate("services.tickets.ej", false, false);
        }
    }
}
