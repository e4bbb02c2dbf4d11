/*
 * Maps a JSON object of sleeve labels onto string properties through Newtonsoft attributes, with
 * no logic of its own.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    /// <summary>
    /// Sleeve material labels. "sleeve" holds the heading, and the other keys are the choices.
    /// </summary>
    public class SleeveType
    {
        [JsonProperty("other_details")]
        public string OtherDetails { get; set; }

        [JsonProperty("pvc")]
        public string Pvc { get; set; }

        [JsonProperty("sheet_metal")]
        public string SheetMetal { get; set; }

        [JsonProperty("sleeve")]
        public string Sleeve { get; set; }

        /// <summary>
        /// "steel_pipe" is also a key in PenetrantMetallic, but this property is filled only from
        /// the sleeve object being read.
        /// </summary>
        [JsonProperty("steel_pipe")]
        public string SteelPipe { get; set; }

        [JsonProperty("wire_mesh")]
        public string WireMesh { get; set; }
    }
}
