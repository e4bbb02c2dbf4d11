/*
 * Holds the detail data for a penetration request and stores it in the "Penetrations" table. Each
 * property is bound to a fixed JSON key through Newtonsoft, so the wire format follows those keys
 * and not the C# names. Because it derives from ProfessionalServiceBase, the row takes its key
 * from RequestId and is saved through the linked ProfessionalServiceInfo. The Penetrants list is
 * kept only in memory.
 */
using VelvaVan.Standard.Models.App.EJ;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.Entities.ProfessionalServices
{
    [Table("Penetrations")]
    public class PenetrationEJ : ProfessionalServiceBase
    {
        /// <summary>
        /// Excluded from both JSON and the table mapping, so the list lives only for the lifetime
        /// of the object and is never filled from the penetrant columns below.
        /// </summary>
        [JsonIgnore]
        [NotMapped]
        public List<Penetrant> Penetrants { get; set; }

        [JsonProperty("penetrationFRating")]
        public string PenetrationFRating { get; set; }
        /// <summary>
        /// The C# name drops the "Penetration" prefix, but JSON still reads and writes
        /// "penetrationTRating". Renaming the property is harmless; renaming the key changes the
        /// payload.
        /// </summary>
        [JsonProperty("penetrationTRating")]
        public string TRating { get; set; }
        [JsonProperty("penetrationTRatingOther")]
        public string TRatingDescription { get; set; }
        /// <summary>
        /// These nullable flags carry three states: null (no answer given), true and false. A
        /// missing key leaves null rather than false.
        /// </summary>
        [JsonProperty("penetrationLRating")]
        public bool? PenetrationLRating { get; set; }
        [JsonProperty("penetrationMovement")]
        public bool? PenetrationMovement { get; set; }
        [JsonProperty("penetrationWRating")]
        public bool? PenetrationWRating { get; set; }
        /// <summary>
        /// The key "50Pa" begins with a digit and cannot be a C# identifier, so it is bound to PA50
        /// explicitly.
        /// </summary>
        [JsonProperty("50Pa")]
        public bool? PA50 { get; set; }
        [JsonProperty("fcd")]
        public bool? FirestopCustomDetail { get; set; }
        [JsonProperty("insulation")]
        public bool? Insulation { get; set; }
        [JsonProperty("penetrationType")]
        public string PenetrationType { get; set; }
        [JsonProperty("penetrantInsulationType")]
        public string InsulationType { get; set; }
        [JsonProperty("penetrationAccessibility")]
        public string PenetrationAccessibility { get; set; }
        /// <summary>
        /// The "_0" keys describe a single penetrant as flat string columns on this row. Everything
        /// is kept as text, including sizes and percentages, so values are stored exactly as sent.
        /// </summary>
        [JsonProperty("penetrantCategory_0")]
        public string PenetrantCategory_0 { get; set; }
        [JsonProperty("penetrantMaxPenetrantSize_0")]
        public string PenetrantMaxPenetrantSize_0 { get; set; }
        [JsonProperty("penetrantPercentCableFill_0")]
        public string PenetrantPercentCableFill_0 { get; set; }
        [JsonProperty("penetrantMetallicPipe_0")]
        public string PenetrantMetallicPipe_0 { get; set; }
        [JsonProperty("penetrantNonMetallicPipe_0")]
        public string PenetrantNonMetallicPipe_0 { get; set; }
        [JsonProperty("penetrantDuct_0")]
        public string PenetrantDuct_0 { get; set; }
        [JsonProperty("applicationType")]
        public string ApplicationType { get; set; }
        [JsonProperty("barrierType")]
        public string BarrierType { get; set; }
        [JsonProperty("minBarrierTypeAssemblyThickness")]
        public string MinBarrierTypeAssemblyThickness { get; set; }
        [JsonProperty("sleeve")]
        public bool? Sleeve { get; set; }
        [JsonProperty("penetrantSleeveType")]
        public string SleeveType { get; set; }
        [JsonProperty("penetrantSleeveTypeOther")]
        public string SleeveDescription { get; set; }
        /// <summary>
        /// The JSON key "penetrantSleeveExtensionBeyondAssembly" is what binds here. The spelling
        /// of the property name has no effect on serialization.
        /// </summary>
        [JsonProperty("penetrantSleeveExtensionBeyondAssembly")]
        public string SleeveExtentionBeyondAssembly { get; set; }
        [JsonProperty("maxInsulationThickness")]
        public string MaxInsulationThickness { get; set; }
        [JsonProperty("openingType")]
        public string OpeningType { get; set; }
        [JsonProperty("diameterOpening")]
        public string DiameterOpening { get; set; }
        [JsonProperty("minAnnularSpace")]
        public string MinAnnularSpace { get; set; }
        [JsonProperty("maxAnnularSpace")]
        public string MaxAnnularSpace { get; set; }
        [JsonProperty("penetrationDesiredFirestopOne")]
        public string PenetrationDesiredFirestopOne { get; set; }
        [JsonProperty("penetrationDesiredFirestopTwo")]
        public string PenetrationDesiredFirestopTwo { get; set; }

        [JsonProperty("penetrantMinPenetrantSize_0")]
        public string PenetrantMinPenetrantSize_0 { get; set; }
        [JsonProperty("penetrantMechanicalSupport_0")]
        public string PenetrantMechanicalSupport_0 { get; set; }


        [JsonProperty("sizeOpening")]
        public string SizeOpening { get; set; }
        [JsonProperty("minAnnularSpaceOpening")]
        public string MinAnnularSpaceOpening { get; set; }
        [JsonProperty("maxAnnularSpaceOpening")]
        public string MaxAnnularSpaceOpening { get; set; }

        [JsonProperty("studWidth")]
        public string StudWidth { get; set; }
        [JsonProperty("multiplePenetrantsComments")]
        public string MultiplePenetrantsComments { get; set; }
        [JsonProperty("barrierTypeOther")]
        public string BarrierTypeOther { get; set; }

        [JsonProperty("quantityPenetratingItem")]
        public string QuantityPenetratingItem { get; set; }

        /// <summary>
        /// Starts Penetrants as an empty list, so callers can add to it without a null check.
        /// </summary>
        public PenetrationEJ()
        {
            this.Penetrants = new List<Penetrant>();
        }

        /// <summary>
        /// Uses the same translation key as the EJ case in ProfessionalServiceInfo and as
        /// SteelProtectionEJ, so these show the same type label.
        /// </summary>
        public override string GetProfessionalServiceTypeTranslation()
        {
            return _translateExtensionService.Translate("services.tickets.ej", false, false);
        }
    }
}
