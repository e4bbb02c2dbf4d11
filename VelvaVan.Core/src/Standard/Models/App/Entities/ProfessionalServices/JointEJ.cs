/*
 * Holds the joint variant of a professional service request as an entity mapped to the Joints
 * table and exchanged as JSON through Json.NET keys, with common fields from
 * ProfessionalServiceBase. Besides a single floor and wall assembly, it keeps numbered One and Two
 * assemblies, grouped in the Floor and Wall regions, each with its own free-text Other value and a
 * minimum thickness or stud width. Answers are strings, yes/no items are bool?, and the override
 * gives the translated label for the type.
 */
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.Entities.ProfessionalServices
{
    [Table("Joints")]
    public class JointEJ : ProfessionalServiceBase
    {
        [JsonProperty("jointType")]
        public string JointType { get; set; }

        [JsonProperty("maxJointWidth")]
        public string MaximumJointWidth { get; set; }

        /// <summary>
        /// Key horizontalAssembly maps to FloorAssemblyType, and verticalAssembly maps to
        /// WallAssemblyType1 below. Clients send the key, not the property name.
        /// </summary>
        [JsonProperty("horizontalAssembly")]
        public string FloorAssemblyType { get; set; }

        [JsonProperty("verticalAssembly")]
        public string WallAssemblyType1 { get; set; }

        [JsonProperty("jointAccessibility")]
        public string JointAccessibility { get; set; }

        [JsonProperty("jointFRating")]
        public string JointFRating { get; set; }

        /// <summary>
        /// Every bool in this class is nullable, so a missing key gives null rather than false.
        /// </summary>
        [JsonProperty("jointMovement")]
        public bool? JointMovement { get; set; }

        [JsonProperty("applicationType")]
        public string ApplicationType { get; set; }

        /// <summary>
        /// Same fcd key as the other service types, but here the property is plural,
        /// FirestopCustomDetails. Code that reads the flag by property name has to handle both
        /// spellings.
        /// </summary>
        [JsonProperty("fcd")]
        public bool? FirestopCustomDetails { get; set; }

        [JsonProperty("50Pa")]
        public bool? PA50 { get; set; }

        [JsonProperty("minHorizontalAssemblyThickness")]
        public string MinHorizontalAssemblyThickness { get; set; }

        [JsonProperty("verticalAssemblyOther")]
        public string VerticalAssemblyOther { get; set; }

        [JsonProperty("desiredFirestopOne")]
        public string DesiredFirestopOne { get; set; }

        [JsonProperty("desiredFirestopTwo")]
        public string DesiredFirestopTwo { get; set; }

        [JsonProperty("penetratingItemsConfirm")]
        public bool? PenetratingItemsConfirm { get; set; }

        /// <summary>
        /// The property name repeats the key penetratingItemsSescribe exactly. Changing the
        /// spelling of the key would stop matching existing payloads.
        /// </summary>
        [JsonProperty("penetratingItemsSescribe")]
        public string PenetratingItemsSescribe { get; set; }

        #region Floor

        /// <summary>
        /// One and Two fields form parallel pairs, and each assembly has its own Other text and
        /// minimum thickness.
        /// </summary>
        [JsonProperty("horizontalAssemblyOne")]
        public string HorizontalAssemblyOne { get; set; }

        [JsonProperty("horizontalAssemblyTwo")]
        public string HorizontalAssemblyTwo { get; set; }

        [JsonProperty("horizontalAssemblyOneOther")]
        public string HorizontalAssemblyOneOther { get; set; }

        [JsonProperty("horizontalAssemblyTwoOther")]
        public string HorizontalAssemblyTwoOther { get; set; }

        [JsonProperty("minHorizontalAssemblyOneThickness")]
        public string MinHorizontalAssemblyOneThickness { get; set; }

        [JsonProperty("minHorizontalAssemblyTwoThickness")]
        public string MinHorizontalAssemblyTwoThickness { get; set; }

        [JsonProperty("jointOtherDescription")]
        public string JointOtherDescription { get; set; }
        #endregion

        #region Wall

        [JsonProperty("verticalAssemblyOne")]
        public string VerticalAssemblyOne { get; set; }

        [JsonProperty("verticalAssemblyTwo")]
        public string VerticalAssemblyTwo { get; set; }

        [JsonProperty("studWidthVerticalOneAssembly")]
        public string StudWidthVerticalOneAssembly { get; set; }

        [JsonProperty("studWidthVerticalTwoAssembly")]
        public string StudWidthVerticalTwoAssembly { get; set; }

        [JsonProperty("verticalAssemblyOneOther")]
        public string VerticalAssemblyOneOther { get; set; }

        [JsonProperty("verticalAssemblyTwoOther")]
        public string VerticalAssemblyTwoOther { get; set; }

        /// <summary>
        /// MinVerticalAssemblyThickness and StudWidthVerticalAssembly are unnumbered and separate
        /// from the One/Two pairs.
        /// </summary>
        [JsonProperty("minVerticalAssemblyThickness")]
        public string MinVerticalAssemblyThickness { get; set; }

        [JsonProperty("minVerticalAssemblyOneThickness")]
        public string MinVerticalAssemblyOneThickness { get; set; }

        [JsonProperty("minVerticalAssemblyTwoThickness")]
        public string MinVerticalAssemblyTwoThickness { get; set; }

        [JsonProperty("studWidthVerticalAssembly")]
        public string StudWidthVerticalAssembly { get; set; }

        [JsonProperty("horizontalAssemblyOther")]
        public string HorizontalAssemblyOther { get; set; }
        #endregion

        /// <summary>
        /// Same key, services.tickets.ej, as the other two service types.
        /// </summary>
        public override string GetProfessionalServiceTypeTranslation()
        {
            return this._translateExtensionService.Translate("services.tickets.ej", false, false);
        }
    }
}
