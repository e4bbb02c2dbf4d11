/*
 * Flattens a PenetrationEJ into one JSON request object for penetration forms. The copying
 * constructor uses reflection to fill each public writable property of the runtime type whose C#
 * name matches a property of PenetrationEJ. It then repeats the pass with the penetration's
 * ProfessionalServiceInfo, so subclass properties can be filled as well and names found in both
 * sources end with the info's value. Documents are cleared at the end. ProjectIdJson fronts
 * ProjectId so the project id can be written as text and accepted either as a GUID string or as
 * serialized project response text.
 */
using VelvaVan.Data.Models.Web.Converters;
using VelvaVan.Data.Models.Web.Responses;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    /// <summary>
    /// Abstract, so it is only built through a subclass. The reflection copy matches the C# names
    /// of the properties below, not their JSON names.
    /// </summary>
    public abstract class PenetrationFormRequestBase : IProfessionalServiceRequest
    {
        /// <summary>
        /// Leaves every property at its default: ProjectId empty, booleans false, and strings and
        /// Documents null.
        /// </summary>
        protected PenetrationFormRequestBase()
        {

        }

        protected PenetrationFormRequestBase(PenetrationEJ penetration) 
        {
            // GetProperties on the source type yields its public properties. Each one is looked up
            // by name on GetType(), the runtime type, so properties declared in a subclass can be
            // filled too.
            foreach (PropertyInfo propertyInfoOwner in typeof(PenetrationEJ).GetProperties())
            {
                PropertyInfo propertyInfoChlid = GetType().GetProperty(propertyInfoOwner.Name,
                    BindingFlags.Public | BindingFlags.Instance);
                // Names with no public instance property here, or with a read-only one, are
                // skipped. A match whose type cannot hold the source value makes SetValue throw
                // and aborts construction.
                if (propertyInfoChlid != null && propertyInfoChlid.CanWrite)
                    propertyInfoChlid.SetValue(this, propertyInfoOwner.GetValue(penetration, null), null);
            }

            // Runs after the penetration pass, so for any name found in both sources the
            // ProfessionalServiceInfo value overwrites the one copied first. Both penetration and
            // its ProfessionalServiceInfo must be non-null, since reading an instance property
            // from a null target throws.
            foreach (PropertyInfo propertyInfoOwner in typeof(ProfessionalServiceInfo).GetProperties())
            {
                PropertyInfo propertyInfoChlid = GetType().GetProperty(propertyInfoOwner.Name,
                    BindingFlags.Public | BindingFlags.Instance);
                if (propertyInfoChlid != null && propertyInfoChlid.CanWrite)
                    propertyInfoChlid.SetValue(this, propertyInfoOwner.GetValue(penetration.ProfessionalServiceInfo, null), null);
            }

            // Drops whatever list the copy assigned, so the request carries no documents unless
            // code running after this constructor sets them.
            Documents = null;
        }

        [JsonProperty("requestId")]
        public Guid RequestId { get; set; }

        [JsonProperty("ticketName")]
        public string TicketName { get; set; }

        [JsonProperty("contactName")]
        public string ContactName { get; set; }

        [JsonProperty("requesterLabel")]
        public string RequesterLabel { get; set; }

        [JsonProperty("requesterEmail")]
        public string RequesterEmail { get; set; }

        [JsonProperty("readableTicketId")]
        public string ReadableTicketId { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }
        

        [JsonProperty("project")]
        public object ProjectObject { get; set; }

        [JsonProperty("projectName")]
        public string ProjectName { get; set; }

        [JsonProperty("projectCity")]
        public string ProjectCity { get; set; }

        [JsonProperty("projectAddress")]
        public string ProjectAddress { get; set; }

        [JsonProperty("projectStateProvince")]
        public string ProjectStateProvince { get; set; }

        [JsonProperty("projectZip")]
        public string ProjectZip { get; set; }

        [JsonProperty("projectArchitectEnginner")]
        public string ProjectArchitectEnginner { get; set; }

        /// <summary>
        /// Parsed project id. It is not serialized itself and reaches JSON only through
        /// ProjectIdJson.
        /// </summary>
        [JsonIgnore]
        public Guid ProjectId { get; set; }
        /// <summary>
        /// Serialized as "projectId" with the GuidConverter. Reading always gives ProjectId's
        /// string form, even when no id was ever set.
        /// </summary>
        [JsonProperty("projectId")]
        [JsonConverter(typeof(GuidConverter))]
        public object ProjectIdJson
        {
            get
            {
                return ProjectId.ToString();
            }
            set
            {
                // Null input is ignored and the current ProjectId is kept.
                if (value == null)
                {
                    return;
                }

                // The incoming object is reduced to its ToString() text. Empty text also leaves
                // ProjectId unchanged.
                string? projId = value.ToString();
                if (!string.IsNullOrEmpty(projId))
                {
                    // Plain GUID text such as "3f2504e0-4f89-11d3-9a0c-0305e82c3301" is parsed and
                    // stored directly.
                    if (Guid.TryParse(projId, out Guid id))
                    {
                        ProjectId = id;
                    }
                    else
                    {
                        try
                        {
                            // Any other text is read as a serialized DataResponse<Project>. Its
                            // Data.ID is taken only when it is not Guid.Empty.
                            DataResponse<Project>? project = JsonConvert.DeserializeObject<DataResponse<Project>>(projId!);
                            if (project != null && project.Data.ID != Guid.Empty)
                            {
                                ProjectId = project.Data.ID;
                            }
                        }
                        catch (Exception e)
                        {
                            // Any exception while deserializing or reading Data, for example on
                            // text that is neither a GUID nor JSON, is logged and swallowed here,
                            // and ProjectId keeps its earlier value.
                            LogService.Log(e, "", "ProjectIdJson");
                        }
                    }
                }
            }
        }

        [JsonProperty("unassignProjectId")]
        public object UnassignProjectId { get; set; }

        [JsonProperty("contactPhoneNumber")]
        public string ContactPhoneNumber { get; set; }

        [JsonProperty("countryPhoneCode")]
        public string CountryPhoneCode { get; set; }

        [JsonProperty("isCustomer")]
        public bool IsCustomer { get; set; }

        [JsonProperty("assignProject")]
        public bool AssignProject { get; set; }

        [JsonProperty("comments")]
        public string? Comments { get; set; }

        [JsonProperty("company_uid")]
        public string Company_uid { get; set; }

        [JsonProperty("company_name")]
        public string Company_name { get; set; }

        [JsonProperty("company_mo")]
        public string Company_mo { get; set; }

        [JsonProperty("company_zip")]
        public string Company_zip { get; set; }

        [JsonProperty("company_city")]
        public string Company_city { get; set; }

        [JsonProperty("additionalComments")]
        public string? AdditionalComments { get; set; }

        /// <summary>
        /// Uses the fully qualified entity Document type. The copying constructor always ends with
        /// this set to null.
        /// </summary>
        [JsonProperty("documents")]
        public List<Models.App.Entities.ProfessionalServices.Document> Documents { get; set; }

        [JsonProperty("applicationType")]
        public string? ApplicationType { get; set; }

        [JsonProperty("penetrationFRating")]
        public string? PenetrationFRating { get; set; }

        /// <summary>
        /// The C# name differs from the JSON key, as it also does for TRatingDescription,
        /// SleeveType, SleeveDescription and InsulationType. The reflection copy matches C# names,
        /// so only a source property named TRating fills this one.
        /// </summary>
        [JsonProperty("penetrationTRating")]
        public string? TRating { get; set; }

        [JsonProperty("penetrationTRatingOther")]
        public string? TRatingDescription { get; set; }

        [JsonProperty("penetrationLRating")]
        public bool? PenetrationLRating { get; set; }
        [JsonProperty("penetrationMovement")]
        public bool? PenetrationMovement { get; set; }

        [JsonProperty("penetrationWRating")]
        public bool? PenetrationWRating { get; set; }

        [JsonProperty("insulation")]
        public bool? Insulation { get; set; }

        [JsonProperty("penetrantSleeveExtensionBeyondAssembly")]
        public string? SleeveExtentionBeyondAssembly { get; set; }

        [JsonProperty("penetrantSleeveType")]
        public string? SleeveType { get; set; }

        [JsonProperty("penetrantSleeveTypeOther")]
        public string? SleeveDescription { get; set; }

        [JsonProperty("sleeve")]
        public bool? Sleeve { get; set; }

        [JsonProperty("penetrationType")]
        public string? PenetrationType { get; set; }

        [JsonProperty("penetrantInsulationType")]
        public string? InsulationType { get; set; }

        [JsonProperty("penetrationAccessibility")]
        public string? PenetrationAccessibility { get; set; }

        /// <summary>
        /// The _0 keys hold one penetrant's details. This class has no fields for further indexes.
        /// </summary>
        [JsonProperty("penetrantCategory_0")]
        public string PenetrantCategory_0 { get; set; }

        [JsonProperty("penetrantMaxPenetrantSize_0")]
        public string? PenetrantMaxPenetrantSize_0 { get; set; }

        [JsonProperty("penetrantPercentCableFill_0")]
        public string? PenetrantPercentCableFill_0 { get; set; }

        [JsonProperty("penetrantMetallicPipe_0")]
        public string? PenetrantMetallicPipe_0 { get; set; }

        [JsonProperty("penetrantNonMetallicPipe_0")]
        public string? PenetrantNonMetallicPipe_0 { get; set; }

        [JsonProperty("penetrantDuct_0")]
        public string? PenetrantDuct_0 { get; set; }

        [JsonProperty("fcd")]
        public bool? FirestopCustomDetail { get; set; }

        /// <summary>
        /// The JSON key "50Pa" starts with a digit, so the C# name is PA50, and that is the name
        /// the copy matches.
        /// </summary>
        [JsonProperty("50Pa")]
        public bool? PA50 { get; set; }

        [JsonProperty("barrierType")]
        public string BarrierType { get; set; }

        [JsonProperty("minBarrierTypeAssemblyThickness")]
        public string? MinBarrierTypeAssemblyThickness { get; set; }

        [JsonProperty("maxInsulationThickness")]
        public string? MaxInsulationThickness { get; set; }

        [JsonProperty("openingType")]
        public string OpeningType { get; set; }

        [JsonProperty("diameterOpening")]
        public string? DiameterOpening { get; set; }

        [JsonProperty("minAnnularSpace")]
        public string? MinAnnularSpace { get; set; }

        [JsonProperty("maxAnnularSpace")]
        public string? MaxAnnularSpace { get; set; }

        [JsonProperty("penetrationDesiredFirestopOne")]
        public string? PenetrationDesiredFirestopOne { get; set; }
        [JsonProperty("penetrationDesiredFirestopTwo")]
        public string? PenetrationDesiredFirestopTwo { get; set; }
        [JsonProperty("penetrantMinPenetrantSize_0")]
        public string PenetrantMinPenetrantSize_0 { get; set; }

        [JsonProperty("penetrantMechanicalSupport_0")]
        public string PenetrantMechanicalSupport_0 { get; set; }

        [JsonProperty("sizeOpening")]
        public string SizeOpening { get; set; }
        [JsonProperty("minAnnularSpaceOpening")]
        public string? MinAnnularSpaceOpening { get; set; }
        [JsonProperty("maxAnnularSpaceOpening")]
        public string? MaxAnnularSpaceOpening { get; set; }
        [JsonProperty("studWidth")]
        public string StudWidth { get; set; }

        [JsonProperty("multiplePenetrantsComments")]
        public string? MultiplePenetrantsComments { get; set; }

        [JsonProperty("barrierTypeOther")]
        public string? BarrierTypeOther { get; set; }

        [JsonProperty("quantityPenetratingItem")]
        public string? QuantityPenetratingItem { get; set; }

        [JsonProperty("originalExternalId")]
        public string? OriginalExternalId { get; set; }

        [JsonProperty("externalId")]
        public string? ExternalId { get; set; }
    }
}
