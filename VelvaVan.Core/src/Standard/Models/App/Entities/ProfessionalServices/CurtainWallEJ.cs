/*
 * Holds the curtain-wall variant of a professional service request as an entity mapped to the
 * CurtainWalls table and exchanged as JSON through Json.NET keys, with common fields from
 * ProfessionalServiceBase. Answers are mostly strings, yes/no items are bool or bool?, and the one
 * method gives the translated label for the type.
 */
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.Entities.ProfessionalServices
{
    [Table("CurtainWalls")]
    public class CurtainWallEJ : ProfessionalServiceBase
    {
        /// <summary>
        /// Keys are the wire contract: property names can change, but changing a key string stops
        /// matching payloads that still use the old key.
        /// </summary>
        [JsonProperty("curtainWallType")]
        public string CurtainWallType { get; set; }

        [JsonProperty("curtainWallConditionDescription")]
        public string CurtainWallConditionDescription { get; set; }

        [JsonProperty("curtainWallMaxJointWidth")]
        public string CurtainWallMaxJointWidth { get; set; }

        [JsonProperty("curtainWallFRating")]
        public string CurtainWallFRating { get; set; }

        [JsonProperty("curtainWallAccessibility")]
        public string CurtainWallAccessibility { get; set; }

        /// <summary>
        /// Plain bool: a payload without this key leaves false, unlike the bool? fields further
        /// down, where a missing key stays null.
        /// </summary>
        [JsonProperty("curtainWallLRating")]
        public bool CurtainWallLRating { get; set; }

        [JsonProperty("curtainWallMovement")]
        public bool CurtainWallMovement { get; set; }

        [JsonProperty("applicationType")]
        public string ApplicationType { get; set; }

        [JsonProperty("minAssemblyThickness")]
        public string MinAssemblyThickness { get; set; }

        [JsonProperty("desiredOptionOne")]
        public string DesiredOptionOne { get; set; }

        [JsonProperty("desiredOptionTwo")]
        public string DesiredOptionTwo { get; set; }

        [JsonProperty("jointPenetratingItemsDescription")]
        public string JointPenetratingItemsDescription { get; set; }

        [JsonProperty("horizontalAssemblyCurtainWall")]
        public string HorizontalAssemblyCurtainWall { get; set; }

        [JsonProperty("isJointPenetrated")]
        public bool? IsJointPenetrated { get; set; }

        /// <summary>
        /// Key fcd is shared with EndoShieldEJ and JointEJ, though JointEJ names the property
        /// FirestopCustomDetails.
        /// </summary>
        [JsonProperty("fcd")]
        public bool? FirestopCustomDetail { get; set; }

        /// <summary>
        /// A C# identifier cannot start with a digit, so the key 50Pa maps to PA50.
        /// </summary>
        [JsonProperty("50Pa")]
        public bool? PA50 { get; set; }

        [JsonProperty("spandrelAddressingMethod")]
        public string SpandrelAddressingMethod { get; set; }

        [JsonProperty("spandrelAddressingMethodDescription")]
        public string SpandrelAddressingMethodDescription { get; set; }

        [JsonProperty("typeExteriorFacade")]
        public string TypeExteriorFacade { get; set; }

        [JsonProperty("upperTransomFloorHeight")]
        public string UpperTransomFloorHeight { get; set; }

        [JsonProperty("lowerTransomFloorHeight")]
        public string LowerTransomFloorHeight { get; set; }

        [JsonProperty("otherAssembly")]
        public string OtherAssembly { get; set; }

        #region Wall

        /// <summary>
        /// Key verticalAssemblyCurtainWall maps to WallAssemblyType, so search by the key when
        /// tracing client data into this class.
        /// </summary>
        [JsonProperty("verticalAssemblyCurtainWall")]
        public string WallAssemblyType { get; set; }

        [JsonProperty("minVerticalAssemblyCurtainWallThickness")]
        public string MinimumCurtainWallVerticalAssemblyThickness { get; set; }

        [JsonProperty("verticalAssemblyCurtainWallOther")]
        public string CurtainWallVerticalAssemblyOtherAssembly { get; set; }

        [JsonProperty("studWidthVerticalAssemblyCurtainWall")]
        public string CurtainWallVerticalAssemblyStudWidth { get; set; }

        [JsonProperty("isVerticalAssemblyCurtainWall")]
        public bool IsVerticalAssemblyCurtainWall { get; set; }

        #endregion

        /// <summary>
        /// Reads the label for key services.tickets.ej from _translateExtensionService, which comes
        /// from the base class. EndoShieldEJ and JointEJ pass the same key and flags, so all three
        /// types share one label.
        /// </summary>
        public override string GetProfessionalServiceTypeTranslation()
        {
            return this._translateExtensionService.Translate("services.tickets.ej", false, false);
        }
    }
}
