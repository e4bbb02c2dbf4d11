/*
 * Carries generic form-validation messages nested under an error section. Newtonsoft.Json maps
 * each key to a string, and absent keys leave it null.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class Generic
    {
        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("max_length")]
        public string MaxLength { get; set; }

        [JsonProperty("min_length")]
        public string MinLength { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Bound to "required" through the attribute, not through the property name.
        /// </summary>
        [JsonProperty("required")]
        public string GenericRequired { get; set; }
    }
}
