using Newtonsoft.Json;

namespace VelvaVan.Core.Models.Web.Responses
{
    /// <summary>
    /// Deserialization target for a user suggestion. Most camelCase JSON fields map onto lowercase
    /// string properties of the same name; "user_id" is the one snake_case name. Every value, ids
    /// included, stays a string, and absent fields stay null.
    /// </summary>
    public class UserSuggestionResponse
    {
        /// <summary>
        /// The JSON "user_id" field fills userId. It is kept separate from the "id" field below.
        /// </summary>
        [JsonProperty("user_id")]
        public string userId { get; set; }

        [JsonProperty("eltezaId")]
        public string eltezaId { get; set; }

        [JsonProperty("email")]
        public string email { get; set; }

        [JsonProperty("id")]
        public string id { get; set; }

        [JsonProperty("countryOfResidence")]
        public string countryOfResidence { get; set; }

        [JsonProperty("firstName")]
        public string firstName { get; set; }

        [JsonProperty("lastName")]
        public string lastName { get; set; }

        [JsonProperty("customerId")]
        public string customerId { get; set; }

        /// <summary>
        /// customerName, contactFirstName and contactLastName share names with SyncUserDto's
        /// properties. The address fields here carry a customer prefix instead.
        /// </summary>
        [JsonProperty("customerName")]
        public string customerName { get; set; }

        /// <summary>
        /// contactIds is a single string, not a list, so several ids arrive together in one value
        /// as sent.
        /// </summary>
        [JsonProperty("contactIds")]
        public string contactIds { get; set; }

        [JsonProperty("contactFirstName")]
        public string contactFirstName { get; set; }

        [JsonProperty("contactLastName")]
        public string contactLastName { get; set; }

        [JsonProperty("customerCity")]
        public string customerCity { get; set; }

        [JsonProperty("customerStreet")]
        public string customerStreet { get; set; }

        [JsonProperty("customerPostalCode")]
        public string customerPostalCode { get; set; }

        [JsonProperty("customerCountry")]
        public string customerCountry { get; set; }

        /// <summary>
        /// The customer and contact origin ids are kept as separate strings.
        /// </summary>
        [JsonProperty("customerOriginId")]
        public string customerOriginId { get; set; }

        [JsonProperty("contactOriginId")]
        public string contactOriginId { get; set; }
    }
}
