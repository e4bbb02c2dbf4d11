/*
 * Holds the JSON body of a joint professional-service request and fills it from a JointEJ entity.
 * The copying constructor matches public properties by C# name through reflection, first against
 * the entity and then against its ProfessionalServiceInfo, and then clears Documents.
 * JointDraftRequest, and through it JointReviewRequest, put the documents back afterwards. The
 * parameterless constructor leaves every property at its default. ProjectId is held as a Guid and
 * reaches JSON only through ProjectIdJson, which also accepts a serialized project response on
 * read.
 */
using VelvaVan.Data.Models.Web.Converters;
using VelvaVan.Data.Models.Web.Responses;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public abstract class JointFormRequestBase : IProfessionalServiceRequest
    {

        /// <summary>
        /// Targets are looked up on the runtime type, so a subclass's writable properties, such as
        /// Schema in JointFormRequest, are filled as well. The joint entity and its
        /// ProfessionalServiceInfo must be non-null, and each same-named target must accept the
        /// type of the source value, or SetValue throws.
        /// </summary>
        protected JointFormRequestBase(JointEJ joint)
        {
            // Read-only or absent targets are skipped silently. The JSON attribute names are
            // ignored, so "horizontalAssembly" is filled only from a source property named
            // FloorAssemblyType.
            foreach (var property in typeof(JointEJ).GetProperties())
            {
                var propInfo = this.GetType().GetProperty(property.Name, BindingFlags.Instance | BindingFlags.Public);
                if (propInfo != null && propInfo.CanWrite)
                    propInfo.SetValue(this, property.GetValue(joint, null));
            }

            // The second pass wins: a name present on both JointEJ and ProfessionalServiceInfo
            // ends with the ProfessionalServiceInfo value.
            foreach (var property in typeof(ProfessionalServiceInfo).GetProperties())
            {
                var propInfo = this.GetType().GetProperty(property.Name, BindingFlags.Instance | BindingFlags.Public);
                if (propInfo != null && propInfo.CanWrite)
                    propInfo.SetValue(this, property.GetValue(joint.ProfessionalServiceInfo, null));
            }

            //entity metta in documents null för att vissa behov av defaults med form filling submit som inte kommer vara fult view direct från databas tabell submittering utan sätts manuellt
            //kan annars orsakar error
            Documents = null;
        }

        /// <summary>
        /// No copying happens here. Documents stays null and ProjectId stays Guid.Empty until set.
        /// </summary>
        protected JointFormRequestBase()
        {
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

        //ProjectId as Guid but serialized as string in json
        [JsonIgnore]
        public Guid ProjectId { get; set; }

        /// <summary>
        /// Traced: on write, ProjectId goes out as text. On read, null or empty text does nothing,
        /// a Guid string is stored, and anything else is tried as a serialized DataResponse of
        /// Project.
        /// </summary>
        [JsonProperty("projectId"), JsonConverter(typeof(GuidConverter))]
        public object ProjectIdJson
        {
            // Never returns null: an unset ProjectId is written as the text of Guid.Empty.
            get { return ProjectId.ToString(); }
            set
            {
                if (value != null)
                {
                    var idString = value.ToString();
                    if (!string.IsNullOrEmpty(idString))
                    {
                        // For example, "6fa459ea-ee8a-3ca4-894e-db77e160355e" parses here, sets
                        // ProjectId and returns before the fallback. TryParse also accepts braced
                        // or dash-free forms.
                        if (Guid.TryParse(idString, out var guid))
                        {
                            // success
                            this.ProjectId = guid;
                            return;
                        }
                        else
                        {
                            try
                            {
                                // Text that is not valid JSON for this shape throws and lands in
                                // the catch.
                                var response = JsonConvert.DeserializeObject<DataResponse<Models.App.Entities.Project>>(idString);
                                if (response != null)
                                {
                                    var project = response.Data;
                                    // A null Data throws inside the try and is logged. An ID of
                                    // Guid.Empty is skipped, keeping any earlier ProjectId.
                                    if (project.ID != Guid.Empty)
                                        ProjectId = project.ID;
                                }
                            }
                            catch (Exception ex)
                            {
                                // The exception is not rethrown, so one bad projectId does not
                                // fail deserialization of the rest of the request.
                                LogService.Log(ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Typed as object, so the raw JSON value is kept without any Guid parsing, unlike
        /// ProjectIdJson.
        /// </summary>
        [JsonProperty("unassignProjectId")]
        public object UnassignProjectId { get; set; }

        [JsonProperty("contactPhoneNumber")]
        public string ContactPhoneNumber { get; set; }

        [JsonProperty("countryPhoneCode")]
        public string CountryPhoneCode { get; set; }

        /// <summary>
        /// Non-nullable: a missing "isCustomer" key deserializes as false.
        /// </summary>
        [JsonProperty("isCustomer")]
        public bool IsCustomer { get; set; }

        [JsonProperty("assignProject")]
        public bool AssignProject { get; set; }

        [JsonProperty("comments")]
        public string Comments { get; set; }

        [JsonProperty("company_uid")]
        public string Company_uid { get; set; }

        [JsonProperty("company_user_id")]
        public string Company_User_Id { get; set; }

        [JsonProperty("company_name")]
        public string Company_name { get; set; }

        [JsonProperty("company_mo")]
        public string Company_mo { get; set; }

        [JsonProperty("company_zip")]
        public string Company_zip { get; set; }

        [JsonProperty("company_city")]
        public string Company_city { get; set; }

        [JsonProperty("additionalComments")]
        public string AdditionalComments { get; set; }

        /// <summary>
        /// Null after the copying constructor. JointDraftRequest sets it to a copy of
        /// ProfessionalServiceInfo.Documents.
        /// </summary>
        [JsonProperty("documents")]
        public List<Models.App.Entities.ProfessionalServices.Document> Documents { get; set; }

        // Joint need extra proporties

        [JsonProperty("applicationType")]
        public string ApplicationType { get; set; }

        [JsonProperty("jointType")]
        public string JointType { get; set; }

        /// <summary>
        /// The JSON key "maxJointWidth" differs from the property name. The reflective copy matches
        /// on MaximumJointWidth.
        /// </summary>
        [JsonProperty("maxJointWidth")]
        public string MaximumJointWidth { get; set; }

        /// <summary>
        /// FloorAssemblyType and WallAssemblyType1 are sent under the keys "horizontalAssembly" and
        /// "verticalAssembly".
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
        /// Nullable, like the other yes/no fields below, so an unset answer serializes as null
        /// rather than false.
        /// </summary>
        [JsonProperty("jointMovement")]
        public bool? JointMovement { get; set; }

        [JsonProperty("fcd")]
        public bool? FirestopCustomDetails { get; set; }

        /// <summary>
        /// The key "50Pa" starts with a digit, which a C# identifier cannot do, hence the separate
        /// property name PA50.
        /// </summary>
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

        [JsonProperty("penetratingItemsSescribe")]
        public string PenetratingItemsSescribe { get; set; }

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

        [JsonProperty("minVerticalAssemblyThickness")]
        public string MinVerticalAssemblyThickness { get; set; }

        [JsonProperty("minVerticalAssemblyOneThickness")]
        public string MinVerticalAssemblyOneThickness { get; set; }

        [JsonProperty("minVerticalAssemblyTwoThickness")]
        public string MinVerticalAssemblyTwoThickness { get; set; }

        /// <summary>
        /// StudWidthVerticalAssembly and MinVerticalAssemblyThickness sit beside their One/Two
        /// variants. Each is a separate key, and none is derived from another.
        /// </summary>
        [JsonProperty("studWidthVerticalAssembly")]
        public string StudWidthVerticalAssembly { get; set; }

        [JsonProperty("horizontalAssemblyOther")]
        public string HorizontalAssemblyOther { get; set; }

        [JsonProperty("originalExternalId")]
        public string OriginalExternalId { get; set; }

        /// <summary>
        /// ExternalId and OriginalExternalId are independent strings, and nothing here sets one
        /// from the other.
        /// </summary>
        [JsonProperty("externalId")]
        public string ExternalId { get; set; }

    }

}
