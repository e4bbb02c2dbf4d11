/*
 * JSON request describing a project. The constructor calls the parameterless base constructor, so
 * every new request gets a fresh Guid as "id". It sets only the name and a contact person holding
 * the email; the remaining fields are init-only and come from object initializers. ParentID has no
 * JSON name of its own and travels as "parentId" through ParentIDJson. IsValid checks the minimum
 * needed before the request is used.
 */
using VelvaVan.Core.Models.Web.Bases;
using VelvaVan.Standard.Models.App.Entities;
using Newtonsoft.Json;
using System;
using Pelvilix.Data.Extensions;

namespace VelvaVan.Core.Models.Web.Requests.Projects
{ 
    public class ProjectRequest : BaseGuidJson
    {
        public ProjectRequest(string name, string contactEmail)
        {
            Name = name;
            // Only Email is set on the new contact person; its other fields keep their defaults.
            ContactPerson = new ContactPerson { Email = contactEmail };
        }

        [JsonProperty("name")]
        public string Name { get; init; }

        [JsonProperty("city")]
        public string City { get; init; }

        [JsonProperty("state")]
        public string State { get; init; }

        [JsonProperty("address1")]
        public string Address1 { get; init; }

        [JsonProperty("address2")]
        public string Address2 { get; init; }

        [JsonProperty("zipCode")]
        public string ZipCode { get; init; }

        [JsonProperty("countryCode")]
        public string CountryCode { get; init; }

        [JsonProperty("summary")]
        public string Summary { get; init; }

        /// <summary>
        /// Unlike the init-only fields, ContactPerson has a public setter, so it can be replaced or
        /// cleared after construction.
        /// </summary>
        [JsonProperty("contactPerson")]
        public ContactPerson ContactPerson { get; set; }

        [JsonProperty("crmProjectId")]
        public string CrmProjectID { get; init; }

        [JsonProperty("portfolioCode")]
        public string PortfolioCode { get; init; }

        public Guid? ParentID { get; init; }

        /// <summary>
        /// This property will convert Guid? Parent to a string that we can pass in AddProject/EditProject requests; if Parent == null => "null" will be passed
        /// </summary>
        [JsonProperty("parentId")]
        public string ParentIDJson
        {
            get
            {
                // A set ParentID is written in Guid's default hyphenated form, for example
                // "3f2504e0-4f89-11d3-9a0c-0305e82c3301".
                return ParentID != null ? ParentID.Value.ToString() : "null";
            }
        }

        public bool IsValid()
            => ID != Guid.Empty && Name.IsNotNullOrEmpty() && ContactPerson != null;
    }
}
