/*
 * Describes the nested JSON of a contact lookup response for Newtonsoft.Json to deserialize. The
 * top-level data array holds contacts, each contact's works_for_accounts wrapper holds a data
 * array of account links, and each link's account wrapper holds a CcmsAccount under data.
 * JsonProperty maps the snake_case keys onto the properties, and a key missing from the payload
 * leaves its property null.
 */
namespace VelvaVan.Core.Models.Web.Responses
{
    using Newtonsoft.Json;

	public class CCMSModel
	{
        [JsonProperty(PropertyName = "data")]
        public CcmsContactWithWorksForAccounts[] Data { get; set; }
	}

    public class CcmsContactWithWorksForAccounts
    {
        [JsonProperty(PropertyName = "contact_short_id")]
        public string ContactShortId { get; set; }

        [JsonProperty(PropertyName = "contact_id")]
        public string ContactId { get; set; }

        [JsonProperty(PropertyName = "first_name")]
        public string FirstName { get; set; }

        [JsonProperty(PropertyName = "last_name")]
        public string LastName { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "communication_language")]
        public string CommunicationLanguage { get; set; }

        /// <summary>
        /// This is a wrapper type rather than an array because the JSON nests the list one level
        /// deeper, under its own data key.
        /// </summary>
        [JsonProperty(PropertyName = "works_for_accounts")]
        public CcmsWorksForAccountResourceCollection WorksForAccounts { get; set; }
    }

    public class CcmsWorksForAccountResourceCollection
    {
        [JsonProperty(PropertyName = "data")]
        public CcmsWorksForAccount[] Data { get; set; }
    }

    public class CcmsWorksForAccount
    {
        [JsonProperty(PropertyName = "communication_phone_number")]
        public string CommunicationPhoneNumber { get; set; }

        [JsonProperty(PropertyName = "communication_email_address")]
        public string CommunicationEmailAddress { get; set; }

        [JsonProperty(PropertyName = "function")]
        public string Function { get; set; }

        [JsonProperty(PropertyName = "account")]
        public CcmsAccountResource Account { get; set; }
    }

    public class CcmsAccountResource
    {
        [JsonProperty(PropertyName = "data")]
        public CcmsAccount Data { get; set; }
    }
}
