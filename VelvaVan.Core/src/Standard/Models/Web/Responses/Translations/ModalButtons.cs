/*
 * Binds four modal button labels from translation JSON by key; a key missing from the JSON leaves
 * its property null.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class ModalButtons
    {
        [JsonProperty("add")]
        public string Add { get; set; }
        [JsonProperty("save")]
        public string Save { get; set; }
        [JsonProperty("delete")]
        public string Delete { get; set; }
        [JsonProperty("assign")]
        public string Assign { get; set; }
    }
}
