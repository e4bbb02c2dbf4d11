/*
 * Holds labels for metallic penetrant kinds, each a string bound by Newtonsoft.Json to its
 * snake_case key, with absent keys left null.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class PenetrantMetallic
    {
        [JsonProperty("aluminum")]
        public string Aluminum { get; set; }

        /// <summary>
        /// The key is "cast_icon" as written, and the JSON must use that spelling for this property
        /// to be filled.
        /// </summary>
        [JsonProperty("cast_icon")]
        public string CastIcon { get; set; }

        [JsonProperty("copper_pipe")]
        public string CopperPipe { get; set; }

        /// <summary>
        /// Same key as Penetrant.ElectricalBox but in a separate class, so each section carries its
        /// own copy of the text.
        /// </summary>
        [JsonProperty("electrical_box")]
        public string ElectricalBox { get; set; }

        [JsonProperty("emt")]
        public string Emt { get; set; }

        [JsonProperty("flexible_conduit")]
        public string FlexibleConduit { get; set; }

        [JsonProperty("medical_gas")]
        public string MedicalGas { get; set; }

        [JsonProperty("metallic_pipe")]
        public string MetallicPipe { get; set; }

        [JsonProperty("standard_combo")]
        public string StandardCombo { get; set; }

        [JsonProperty("steel_conduit")]
        public string SteelConduit { get; set; }

        [JsonProperty("steel_pipe")]
        public string SteelPipe { get; set; }

        [JsonProperty("steel_tube")]
        public string SteelTube { get; set; }

        [JsonProperty("steel")]
        public string Steel { get; set; }
    }
}
