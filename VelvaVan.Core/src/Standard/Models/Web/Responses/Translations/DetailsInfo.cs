/*
 * Maps the "created" and "info" keys of a translation JSON response onto two string properties.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class DetailsInfo
    {
        [JsonProperty("created")]
        public string Created { get; set; }

        [JsonProperty("info")]
        public string Info { get; set; }
    }
}
