/*
 * Holds a title and three opening-shape labels. Newtonsoft.Json fills each from its lowercase key
 * and leaves null any key the JSON omits.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class OpeningType
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("round")]
        public string Round { get; set; }

        [JsonProperty("rectangular")]
        public string Rectangular { get; set; }

        [JsonProperty("irregular")]
        public string Irregular { get; set; }
    }
}
