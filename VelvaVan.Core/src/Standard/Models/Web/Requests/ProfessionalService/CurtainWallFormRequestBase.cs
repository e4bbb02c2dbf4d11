/*
 * Builds the JSON body of a curtain wall professional service request. The copying constructor
 * uses reflection to fill the request's public properties from a CurtainWallEJ and then from its
 * ProfessionalServiceInfo, and JsonProperty attributes give the wire names. Derived classes run
 * this copy first and then adjust the result, for example by setting the schema or restoring
 * documents. ProjectIdJson lets the project ID arrive either as a plain GUID string or as a
 * serialized data response that wraps a project.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;
using VelvaVan.Data.Models.Web.Converters;
using VelvaVan.Data.Models.Web.Responses;
using Project = VelvaVan.Standard.Models.App.Entities.Project;
namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public abstract class CurtainWallFormRequestBase : IProfessionalServiceRequest
    {
        /// <summary>
        /// Used by subclasses that need an empty instance with no copying, such as the
        /// parameterless CurtainWallFormRequest.
        /// </summary>
        protected CurtainWallFormRequestBase()
        {
        }

        /// <summary>
        /// Matching is by C# property name, not JSON name, and is done against the runtime type, so
        /// properties declared in derived classes are filled as well. A matching property whose
        /// type cannot take the source value makes SetValue throw.
        /// </summary>
        public CurtainWallFormRequestBase(CurtainWallEJ curtainWall)
        {
            // Properties of CurtainWallEJ with no writable counterpart of the same name here are
            // skipped without error.
            foreach(var prop in typeof(CurtainWallEJ).GetProperties())
            {
                var ownProp = (this).GetType().GetProperty(prop.Name, BindingFlags.Instance | BindingFlags.Public);
                
                if(ownProp != null && ownProp.CanWrite)
                {
                    ownProp.SetValue(this, prop.GetValue(curtainWall));
                }
            }

            // This loop runs second, so when CurtainWallEJ and ProfessionalServiceInfo share a
            // property name, the value from ProfessionalServiceInfo wins. If
            // ProfessionalServiceInfo is null, reading an instance property from it throws.
            foreach (var prop in typeof(ProfessionalServiceInfo).GetProperties())
            {
                var ownProp = (this).GetType().GetProperty(prop.Name, BindingFlags.Instance | BindingFlags.Public);

                if (ownProp != null && ownProp.CanWrite)
                {
                    ownProp.SetValue(this, prop.GetValue(curtainWall.ProfessionalServiceInfo));
                }
            }

            // Documents are cleared after both copies, so only subclasses that set them again
            // (draft and review) send documents. The others send null, which Json.NET writes out
            // by default.
            Documents = null;
        }

        [JsonProperty(PropertyName = "requestId")]
        public Guid RequestId { get; set; }

        [JsonProperty(PropertyName = "ticketName")]
        public string TicketName { get; set; }

        [JsonProperty(PropertyName = "contactName")]
        public string ContactName { get; set; }

        [JsonProperty(PropertyName = "requesterLabel")]
        public string RequesterLabel { get; set; }

        [JsonProperty(PropertyName = "requesterEmail")]
        public string RequesterEmail { get; set; }

        [JsonProperty(PropertyName = "readableTicketId")]
        public string ReadableTicketId { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        /// <summary>
        /// This is typed as object, so whatever value the reflection copy puts here is serialized
        /// in its own shape.
        /// </summary>
        [JsonProperty(PropertyName = "project")]
        public object ProjectObject { get; set; }

        [JsonProperty(PropertyName = "projectCity")]
        public string ProjectCity { get; set; }

        [JsonProperty(PropertyName = "projectAddress")]
        public string ProjectAddress { get; set; }

        [JsonProperty(PropertyName = "projectStateProvince")]
        public string ProjectStateProvince { get; set; }

        [JsonProperty(PropertyName = "projectZip")]
        public string ProjectZip { get; set; }

        [JsonProperty(PropertyName = "projectArchitectEnginner")]
        public string ProjectArchitectEnginner { get; set; }

        /// <summary>
        /// This is kept out of JSON directly; it reaches the wire only through ProjectIdJson.
        /// </summary>
        [JsonIgnore]
        public Guid ProjectId { get; set; }

        /// <summary>
        /// On write, the getter emits ProjectId in the default hyphenated form, so an unset ID goes
        /// out as "00000000-0000-0000-0000-000000000000".
        /// </summary>
        [JsonProperty(PropertyName = "projectId")]
        [JsonConverter(typeof(GuidConverter))]
        public object ProjectIdJson
        {
            get { return ProjectId.ToString(); }
            set
            {
                // A null or empty incoming value leaves ProjectId at whatever it already held.
                if (value == null)
                {
                    return;
                }

                var objString = value.ToString();

                if (string.IsNullOrEmpty(objString))
                {
                    return;
                }

                Guid longValue;

                // A plain GUID string, with or without braces or hyphens, is taken directly.
                if (Guid.TryParse(objString, out longValue))
                {
                    ProjectId = longValue;
                }
                else
                {
                    // Any other text is read as the JSON of a DataResponse<Project>, and its
                    // Data.ID is used only when it is non-empty. Malformed JSON, or a response
                    // with null Data, throws inside the try; the exception is logged and
                    // swallowed, so ProjectId keeps its previous value.
                    try
                    {
                        var result = JsonConvert.DeserializeObject<DataResponse<Project>>(objString);

                        if (result != null && result.Data.ID != Guid.Empty)
                        {
                            ProjectId = result.Data.ID;
                        }
                    }
                    catch (Exception ex)
                    {
                        Pelvilix.Services.LogService.Log(ex);
                    }
                }
            }
        }

        /// <summary>
        /// This is typed as object, so it is written in whatever shape the assigned value has.
        /// </summary>
        [JsonProperty(PropertyName = "unassignProjectId")]
        public object UnassignProjectId { get; set; }

        [JsonProperty(PropertyName = "contactPhoneNumber")]
        public string ContactPhoneNumber { get; set; }

        [JsonProperty(PropertyName = "countryPhoneCode")]
        public string CountryPhoneCode { get; set; }

        [JsonProperty(PropertyName = "isCustomer")]
        public bool IsCustomer { get; set; }

        [JsonProperty(PropertyName = "assignProject")]
        public bool AssignProject { get; set; }

        [JsonProperty(PropertyName = "comments")]
        public string Comments { get; set; }

        [JsonProperty(PropertyName = "company_uid")]
        public string Company_uid { get; set; }

        [JsonProperty(PropertyName = "company_name")]
        public string Company_name { get; set; }

        [JsonProperty(PropertyName = "company_mo")]
        public string Company_mo { get; set; }

        [JsonProperty(PropertyName = "company_zip")]
        public string Company_zip { get; set; }

        [JsonProperty(PropertyName = "company_city")]
        public string Company_city { get; set; }
        
        [JsonProperty(PropertyName = "additionalComments")]
        public string AdditionalComments { get; set; }

        [JsonProperty(PropertyName = "documents")]
        public List<Document> Documents { get; set; }

        [JsonProperty(PropertyName = "applicationType")]
        public string ApplicationType { get; set; }

        [JsonProperty(PropertyName = "curtainWallType")]
        public string CurtainWallType { get; set; }

        [JsonProperty(PropertyName = "curtainWallConditionDescription")]
        public string CurtainWallConditionDescription { get; set; }

        [JsonProperty(PropertyName = "curtainWallMaxJointWidth")]
        public string CurtainWallMaxJointWidth { get; set; }

        [JsonProperty(PropertyName = "curtainWallFRating")]
        public string CurtainWallFRating { get; set; }

        [JsonProperty(PropertyName = "curtainWallAccessibility")]
        public string CurtainWallAccessibility { get; set; }

        /// <summary>
        /// The nullable booleans here and below serialize as null rather than false when unset.
        /// </summary>
        [JsonProperty(PropertyName = "curtainWallLRating")]
        public bool? CurtainWallLRating { get; set; }

        [JsonProperty(PropertyName = "curtainWallMovement")]
        public bool? CurtainWallMovement { get; set; }

        [JsonProperty(PropertyName = "minAssemblyThickness")]
        public string MinAssemblyThickness { get; set; }

        [JsonProperty(PropertyName = "desiredOptionOne")]
        public string DesiredOptionOne { get; set; }

        [JsonProperty(PropertyName = "desiredOptionTwo")]
        public string DesiredOptionTwo { get; set; }

        [JsonProperty(PropertyName = "jointPenetratingItemsDescription")]
        public string JointPenetratingItemsDescription { get; set; }

        [JsonProperty(PropertyName = "horizontalAssemblyCurtainWall")]
        public string HorizontalAssemblyCurtainWall { get; set; }

        [JsonProperty(PropertyName = "isJointPenetrated")]
        public bool? IsJointPenetrated { get; set; }

        /// <summary>
        /// The wire name "fcd" differs from the C# name, and only the C# name is used by the
        /// reflection copy.
        /// </summary>
        [JsonProperty(PropertyName = "fcd")]
        public bool? FirestopCustomDetail { get; set; }

        /// <summary>
        /// The wire name starts with a digit, so it cannot be a C# identifier; PA50 is the name
        /// that source properties must match.
        /// </summary>
        [JsonProperty(PropertyName = "50Pa")]
        public bool? PA50 { get; set; }
        
        [JsonProperty(PropertyName = "spandrelAddressingMethod")]
        public string SpandrelAddressingMethod { get; set; }

        [JsonProperty(PropertyName = "spandrelAddressingMethodDescription")]
        public string SpandrelAddressingMethodDescription { get; set; }

        [JsonProperty(PropertyName = "typeExteriorFacade")]
        public string TypeExteriorFacade { get; set; }

        [JsonProperty(PropertyName = "upperTransomFloorHeight")]
        public string UpperTransomFloorHeight { get; set; }

        [JsonProperty(PropertyName = "lowerTransomFloorHeight")]
        public string LowerTransomFloorHeight { get; set; }

        [JsonProperty(PropertyName = "otherAssembly")]
        public string OtherAssembly { get; set; }

        [JsonProperty(PropertyName = "originalExternalId")]
        public string OriginalExternalId { get; set; }

        [JsonProperty(PropertyName = "externalId")]
        public string ExternalId { get; set; }

        /// <summary>
        /// From here on, the wire names differ from the C# names, and the copy fills these only
        /// from source properties named as the C# properties are (for example WallAssemblyType).
        /// </summary>
        [JsonProperty(PropertyName = "verticalAssemblyCurtainWall")]
        public string WallAssemblyType { get; set; }

        [JsonProperty(PropertyName = "minVerticalAssemblyCurtainWallThickness")]
        public string MinimumCurtainWallVerticalAssemblyThickness { get; set; }

        [JsonProperty(PropertyName = "studWidthVerticalAssemblyCurtainWall")]
        public string CurtainWallVerticalAssemblyStudWidth { get; set; }

        [JsonProperty(PropertyName = "verticalAssemblyCurtainWallOther")]
        public string CurtainWallVerticalAssemblyOtherAssembly { get; set; }

        [JsonProperty(PropertyName = "isVerticalAssemblyCurtainWall")]
        public bool? IsVerticalAssemblyCurtainWall { get; set; }
    }
}
