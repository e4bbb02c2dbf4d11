/*
 * Maps the "documents" and "comments" translation keys onto string properties when Newtonsoft.Json
 * deserializes a response.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class DocumentComment
    {
        [JsonProperty("documents")]
        public string Documents { get; set; }

        [JsonProperty("comments")]
        public string Comments { get; set; }
    }
}
