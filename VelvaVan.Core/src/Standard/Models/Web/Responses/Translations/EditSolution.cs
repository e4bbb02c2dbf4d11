/*
 * Binds three JSON translation keys to string labels through Newtonsoft.Json; a key absent from
 * the JSON leaves its property null.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class EditSolution
    {
        [JsonProperty("parameters")]
        public string Parameters { get; set; }
        [JsonProperty("custom")]
        public string Custom { get; set; }
        [JsonProperty("default")]
        public string Default { get; set; }
    }
}
