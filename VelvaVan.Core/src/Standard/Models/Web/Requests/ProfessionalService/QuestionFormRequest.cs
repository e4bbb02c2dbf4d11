/*
 * Flattens a ProfessionalServiceInfo into the JSON request for question tickets. The copying
 * constructor sets each public writable property of the runtime type whose C# name matches an info
 * property. It then fixes Schema to "questions" and clears Documents, so those two values never
 * come from the copy. Subclasses reuse that constructor and can adjust fields afterwards.
 * ProjectIdJson fronts ProjectId so the id can be read as text and set from either a GUID string
 * or serialized project response text.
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
    public class QuestionFormRequest : IProfessionalServiceRequest
    {
        /// <summary>
        /// Leaves all properties at their defaults, including a null Schema.
        /// </summary>
        public QuestionFormRequest()
        {

        }

        public QuestionFormRequest(ProfessionalServiceInfo profService)
        {
            // Only properties of ProfessionalServiceInfo are read. GetType() resolves names on the
            // runtime type, so a subclass's own properties can be filled too. profService must be
            // non-null, since reading instance properties from a null target throws.
            foreach (PropertyInfo propertyInfoOwner in typeof(ProfessionalServiceInfo).GetProperties())
            {
                PropertyInfo propertyInfoChlid = GetType().GetProperty(propertyInfoOwner.Name,
                    BindingFlags.Public | BindingFlags.Instance);

                // Missing or read-only names are skipped; a type mismatch makes SetValue throw.
                if (propertyInfoChlid != null && propertyInfoChlid.CanWrite)
                    propertyInfoChlid.SetValue(this, propertyInfoOwner.GetValue(profService, null), null);
            }

            // Assigned after the copy, so "questions" replaces any value copied under the name
            // Schema.
            Schema = "questions";
            // Clears the copied document list; QuestionDraftRequest puts a copy back after this
            // runs.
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

        /// <summary>
        /// Not serialized directly; its JSON form goes through ProjectIdJson.
        /// </summary>
        [JsonIgnore]
        public Guid ProjectId { get; set; }

        /// <summary>
        /// The getter always returns ProjectId as a string, even if it was never set.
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
                // Null leaves the current ProjectId unchanged, as does empty text below.
                if (value == null)
                {
                    return;
                }

                string? projId = value.ToString();
                if (!string.IsNullOrEmpty(projId))
                {
                    // Text like "3f2504e0-4f89-11d3-9a0c-0305e82c3301" is parsed and stored as is.
                    if (Guid.TryParse(projId, out Guid id))
                    {
                        ProjectId = id;
                    }
                    else
                    {
                        try
                        {
                            // Other text is deserialized as a DataResponse<Project>, and Data.ID
                            // is taken only when it is not Guid.Empty.
                            DataResponse<Project>? project = JsonConvert.DeserializeObject<DataResponse<Project>>(projId!);
                            if (project != null && project.Data.ID != Guid.Empty)
                            {
                                ProjectId = project.Data.ID;
                            }
                        }
                        catch (Exception e)
                        {
                            // Exceptions from the fallback parse, for instance on text that is
                            // neither a GUID nor JSON, are logged and swallowed, leaving ProjectId
                            // as it was.
                            LogService.Log(e, "", "ProjectIdJson");
                        }
                    }
                }
            }
        }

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

        [JsonProperty("comments")]
        public string? Comments { get; set; }

        [JsonProperty("additionalComments")]
        public string? AdditionalComments { get; set; }

        [JsonProperty("documents")]
        public List<Models.App.Entities.ProfessionalServices.Document> Documents { get; set; }

        [JsonProperty("__schema")]
        public string Schema { get; set; }

        [JsonProperty("originalExternalId")]
        public string? OriginalExternalId { get; set; }

        [JsonProperty("externalId")]
        public string? ExternalId { get; set; }
    }
}
