/*
 * Deserialization target for an account record sent as snake_case JSON. Each field, such as
 * "account_id" or "address_street1", maps onto a PascalCase string property. Every value stays a
 * string with a public setter. A field absent from the JSON leaves its property null. Renaming a
 * property is safe for the JSON only while its JsonProperty name stays the same.
 */
using Newtonsoft.Json;

namespace VelvaVan.Core.Models.Web.Responses
{
    public class CcmsAccount
    {
        [JsonProperty(PropertyName = "account_id")]
        public string AccountId { get; set; }

        [JsonProperty(PropertyName = "account_type")]
        public string AccountType { get; set; }

        [JsonProperty(PropertyName = "address_city")]
        public string AddressCity { get; set; }

        [JsonProperty(PropertyName = "address_country")]
        public string AddressCountry { get; set; }

        [JsonProperty(PropertyName = "address_district")]
        public string AddressDistrict { get; set; }

        [JsonProperty(PropertyName = "address_postal_code")]
        public string AddressPostalCode { get; set; }

        [JsonProperty(PropertyName = "address_region")]
        public string AddressRegion { get; set; }

        [JsonProperty(PropertyName = "address_street1")]
        public string AddressStreet1 { get; set; }

        /// <summary>
        /// The email, mobile and phone numbers are kept as three separate raw strings, with no
        /// format checking here.
        /// </summary>
        [JsonProperty(PropertyName = "communication_email_address")]
        public string CommunicationEmailAddress { get; set; }

        [JsonProperty(PropertyName = "communication_mobile_number")]
        public string CommunicationMobileNumber { get; set; }

        [JsonProperty(PropertyName = "communication_phone_number")]
        public string CommunicationPhoneNumber { get; set; }

        /// <summary>
        /// Name1 and Title map one-to-one from "name1" and "title".
        /// </summary>
        [JsonProperty(PropertyName = "name1")]
        public string Name1 { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
    }
}
