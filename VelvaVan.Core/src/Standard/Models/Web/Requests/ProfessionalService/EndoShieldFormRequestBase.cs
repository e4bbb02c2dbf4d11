/*
 * Holds the JSON body of an EndoShield professional-service request and fills it from an
 * EndoShieldEJ entity. The copying constructor matches properties by C# name through reflection,
 * first from the entity and then from its ProfessionalServiceInfo, and finally clears Documents,
 * so a subclass that wants documents must set them in its own constructor. The parameterless
 * constructor leaves every property at its default. ProjectId is kept as a Guid and reaches JSON
 * only through ProjectIdJson, which on read also accepts a serialized project response.
 */
using VelvaVan.Data.Models.Web.Converters;
using VelvaVan.Data.Models.Web.Responses;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public abstract class EndoShieldFormRequestBase : IProfessionalServiceRequest
    {

        /// <summary>
        /// Targets are looked up on this.GetType(), so writable public properties declared in a
        /// subclass, such as Schema, are filled too. A same-named target whose type cannot take the
        /// source value makes SetValue throw, and a null endoShield or null ProfessionalServiceInfo
        /// makes the reads throw.
        /// </summary>
        protected EndoShieldFormRequestBase(EndoShieldEJ endoShield)
        {
            // Source properties with no writable public counterpart here are skipped. JSON names
            // play no part, so "serviceItem" is filled only from a source property named
            // EndoShieldServiceItem.
            foreach (var property in typeof(EndoShieldEJ).GetProperties())
            {
                var propInfo = this.GetType().GetProperty(property.Name, BindingFlags.Instance | BindingFlags.Public);
                if (propInfo != null && propInfo.CanWrite)
                    propInfo.SetValue(this, property.GetValue(endoShield, null));
            }

            // Runs second, so where ProfessionalServiceInfo and EndoShieldEJ share a property
            // name, the ProfessionalServiceInfo value overwrites the one copied above.
            foreach (var property in typeof(Models.App.Entities.ProfessionalServices.ProfessionalServiceInfo).GetProperties())
            {
                var propInfo = this.GetType().GetProperty(property.Name, BindingFlags.Instance | BindingFlags.Public);
                if (propInfo != null && propInfo.CanWrite)
                    propInfo.SetValue(this, property.GetValue(endoShield.ProfessionalServiceInfo, null));
            }

            //entity metta in documents null för att vissa behov av defaults med form filling submit som inte kommer vara fult view direct från databas tabell submittering utan sätts manuellt
            //kan annars orsakar error
            Documents = null;
        }

        /// <summary>
        /// Copies nothing: ProjectId stays Guid.Empty and Documents stays null until set.
        /// </summary>
        protected EndoShieldFormRequestBase()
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
        /// Writes ProjectId as text. On read it accepts either a bare Guid string or the JSON of a
        /// DataResponse wrapping a Project, and input it cannot read never changes ProjectId.
        /// </summary>
        [JsonProperty("projectId"), JsonConverter(typeof(GuidConverter))]
        public object ProjectIdJson
        {
            // An unset ProjectId is written as the text of Guid.Empty rather than as null.
            get { return ProjectId.ToString(); }
            set
            {
                // Null input and empty text both leave the ProjectId already held untouched.
                if (value != null)
                {
                    var idString = value.ToString();
                    if (!string.IsNullOrEmpty(idString))
                    {
                        // Example: "3f2504e0-4f89-11d3-9a0c-0305e82c3301" parses here and is
                        // stored directly, skipping the JSON fallback.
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
                                // Fallback: reads the text as a serialized DataResponse of Project
                                // and takes its Data.ID.
                                var response = JsonConvert.DeserializeObject<DataResponse<Models.App.Entities.Project>>(idString);
                                if (response != null)
                                {
                                    var project = response.Data;
                                    // A null Data throws here and is caught below. An ID of
                                    // Guid.Empty is ignored, so it cannot overwrite an existing
                                    // ProjectId.
                                    if (project.ID != Guid.Empty)
                                        ProjectId = project.ID;
                                }
                            }
                            catch (Exception ex)
                            {
                                // The exception is logged and not rethrown, so deserializing the
                                // rest of the request goes on with ProjectId unchanged.
                                LogService.Log(ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Typed as object, so whatever JSON value arrives is kept as Newtonsoft produced it, with
        /// no Guid parsing.
        /// </summary>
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
        /// Null once the copying constructor returns. A subclass constructor may refill it.
        /// </summary>
        [JsonProperty("documents")]
        public List<Models.App.Entities.ProfessionalServices.Document> Documents { get; set; }

        // EndoShield need extra proporties

        [JsonProperty("applicationType")]
        public string ApplicationType { get; set; }

        [JsonProperty("endoShieldComment")]
        public string EndoShieldComment { get; set; }

        [JsonProperty("endoShieldFRating")]
        public string EndoShieldFRating { get; set; }

        [JsonProperty("endoShieldFRatingOther")]
        public string EndoShieldFRatingOther { get; set; }

        [JsonProperty("endoShieldApplication")]
        public string EndoShieldApplication { get; set; }

        [JsonProperty("endoShieldApplicationOther")]
        public string EndoShieldApplicationOther { get; set; }

        [JsonProperty("serviceItem")]
        public string EndoShieldServiceItem { get; set; }

        [JsonProperty("endoShieldServiceOther")]
        public string EndoShieldServiceOther { get; set; }

        [JsonProperty("serviceItemMinimumSize")]
        public string MinimumSize { get; set; }

        [JsonProperty("serviceItemMaximumSize")]
        public string MaximumSize { get; set; }

        /// <summary>
        /// Nullable, so null stays distinct from false in the JSON. The key is "fcd", not the
        /// property name.
        /// </summary>
        [JsonProperty("fcd")]
        public bool? FirestopCustomDetail { get; set; }

        [JsonProperty("multipleServiceItemsWrappingTogether")]
        public string MultipleServiceItemsWrappingTogether { get; set; }

        [JsonProperty("serviceItemsNotWrapped")]
        public string ServiceItemsNotWrapped { get; set; }

        [JsonProperty("originalExternalId")]
        public string OriginalExternalId { get; set; }

        [JsonProperty("externalId")]
        public string ExternalId { get; set; }

    }
}
