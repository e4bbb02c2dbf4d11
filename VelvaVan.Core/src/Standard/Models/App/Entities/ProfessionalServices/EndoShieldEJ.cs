/*
 * Holds the endo-shield variant of a professional service request as an entity mapped to the
 * EndoShields table and exchanged as JSON, with common fields from ProfessionalServiceBase.
 * Free-text Other fields sit beside their choice fields, and the override gives the translated
 * label for the type.
 */
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.Entities.ProfessionalServices
{
    [Table("EndoShields")]
    public class EndoShieldEJ : ProfessionalServiceBase
    {
        [JsonProperty("endoShieldComment")]
        public string EndoShieldComment { get; set; }

        [JsonProperty("applicationType")]
        public string ApplicationType { get; set; }

        [JsonProperty("endoShieldFRating")]
        public string EndoShieldFRating { get; set; }

        [JsonProperty("endoShieldFRatingOther")]
        public string EndoShieldFRatingOther { get; set; }

        [JsonProperty("endoShieldApplication")]
        public string EndoShieldApplication { get; set; }

        [JsonProperty("endoShieldApplicationOther")]
        public string EndoShieldApplicationOther { get; set; }

        [JsonProperty("endoShieldServiceItem")]
        public string EndoShieldServiceItem { get; set; }

        [JsonProperty("endoShieldServiceOther")]
        public string EndoShieldServiceOther { get; set; }

        /// <summary>
        /// These keys carry an endo prefix that the property names drop, so keep the key strings
        /// unchanged when renaming the properties.
        /// </summary>
        [JsonProperty("endoMinimumSize")]
        public string MinimumSize { get; set; }

        [JsonProperty("endoMaximumSize")]
        public string MaximumSize { get; set; }

        /// <summary>
        /// Nullable: a missing key gives null, which stays distinct from an explicit false.
        /// </summary>
        [JsonProperty("fcd")]
        public bool? FirestopCustomDetail { get; set; }

        [JsonProperty("multipleServiceItemsWrappingTogether")]
        public string MultipleServiceItemsWrappingTogether { get; set; }

        [JsonProperty("serviceItemsNotWrapped")]
        public string ServiceItemsNotWrapped { get; set; }

        /// <summary>
        /// Uses the same translation key and flags as CurtainWallEJ and JointEJ, so the three types
        /// show the same label.
        /// </summary>
        public override string GetProfessionalServiceTypeTranslation()
        {
            return this._translateExtensionService.Translate("services.tickets.ej", false, false);
        }
    }
}
