/*
 * Carries contact details as they arrive in JSON, keyed by camel-case names. The Person
 * constructor that takes a ContactPerson copies every one of these fields into a stored entity.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Entities
{
    public class ContactPerson
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("countryPhoneCode")]
        public string CountryPhoneCode { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("position")]
        public string Position { get; set; }

        [JsonProperty("company")]
        public string Company { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }
    }
}
