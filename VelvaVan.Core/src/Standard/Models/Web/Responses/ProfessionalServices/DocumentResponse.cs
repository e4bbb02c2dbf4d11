/*
 * Response shapes for professional-service forms and documents. Each DataContext class extends its
 * form request type with a Person user and a customer context, so one object carries the form
 * fields plus the user and customer data.
 */
using VelvaVan.Standard.Models.App.Entities;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.ProfessionalServices
{
    public class CurtainWallDataContext : VelvaVan.Standard.Models.Web.Requests.ProfessionalService.CurtainWallFormRequest
    {
        /// <summary>
        /// These two fields sit beside the inherited form fields in the same JSON object, under
        /// "user" and "customerContext".
        /// </summary>
        [JsonProperty("user")]
        public Person User { get; set; }

        [JsonProperty("customerContext")]
        public App.Models.Customer CustomerContext { get; set; }
    }

    /// <summary>
    /// Document metadata as carried in JSON, including permissions and a list of versions.
    /// </summary>
    public class DocumentResponse
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("contentType")]
        public string ContentType { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("permissions")]
        public Permissions Permissions { get; set; }

        [JsonProperty("isShared")]
        public bool IsShared { get; set; }

        [JsonProperty("createdBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("modifiedBy")]
        public string ModifiedBy { get; set; }

        [JsonProperty("versions")]
        public IList<DocumentVersion> Versions { get; set; }

        /// <summary>
        /// JsonIgnore plus a private setter means ApplicationId and Type are neither read from nor
        /// written to JSON, and they can only be set from inside this class.
        /// </summary>
        [JsonIgnore]
        public string ApplicationId { get; private set; }

        [JsonIgnore]
        public string Type { get; private set; }
    }
    public class EndoShieldDataContext : VelvaVan.Standard.Models.Web.Requests.ProfessionalService.EndoShieldFormRequest
    {
        [JsonProperty("user")]
        public Person User { get; set; }

        [JsonProperty("customerContext")]
        public App.Models.Customer CustomerContext { get; set; }
    }
    public class JointDataContext : VelvaVan.Standard.Models.Web.Requests.ProfessionalService.JointFormRequest
    {
        [JsonProperty("user")]
        public Person User { get; set; }

        [JsonProperty("customerContext")]
        public App.Models.Customer CustomerContext { get; set; }
    }
    public class PenetrationDataContext : VelvaVan.Standard.Models.Web.Requests.ProfessionalService.PenetrationFormRequest
    {
        [JsonProperty("user")]
        public Person User { get; set; }

        [JsonProperty("customerContext")]
        public App.Models.Customer CustomerContext { get; set; }
    }
}
