/*
 * Groups three small translation shapes: button labels for cancel and add, validation messages,
 * and the texts of a user lookup modal. Each property is a string that Newtonsoft.Json fills from
 * the snake_case key named in its attribute.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class Button
    {
        [JsonProperty("cancel")]
        public string Cancel { get; set; }

        [JsonProperty("add")]
        public string Add { get; set; }
    }

    public class Validation
    {
        [JsonProperty("alphanumeric")]
        public string Alphanumeric { get; set; }

        /// <summary>
        /// The "required" key maps to ValidationRequired; the attribute, not the property name,
        /// decides which JSON key is read.
        /// </summary>
        [JsonProperty("required")]
        public string ValidationRequired { get; set; }

        [JsonProperty("unique")]
        public string Unique { get; set; }

        [JsonProperty("duplicate_names")]
        public string DuplicateNames { get; set; }
    }

    public class UserLookupModal
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("enter_full_email")]
        public string EnterFullEmail { get; set; }

        [JsonProperty("select")]
        public string Select { get; set; }

        [JsonProperty("remove")]
        public string Remove { get; set; }

        [JsonProperty("error_incorrect_user")]
        public string ErrorIncorrectUser { get; set; }
    }
}
