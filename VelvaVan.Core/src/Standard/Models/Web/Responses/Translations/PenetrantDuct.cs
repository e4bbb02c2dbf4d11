/*
 * Holds three duct-shape labels. Newtonsoft.Json binds each to its lowercase key and leaves any
 * missing one null.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class PenetrantDuct
    {
        [JsonProperty("oval")]
        public string Oval { get; set; }

        [JsonProperty("rectangular")]
        public string Rectangular { get; set; }

        [JsonProperty("round")]
        public string Round { get; set; }
    }
}
