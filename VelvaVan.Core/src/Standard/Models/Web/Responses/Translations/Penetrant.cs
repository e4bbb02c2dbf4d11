/*
 * Holds flat labels for penetrant categories plus a title and a category heading, bound by
 * Newtonsoft.Json to snake_case keys. Every value is a string, so the JSON under each key must be
 * a string, not an object.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class Penetrant
    {
        [JsonProperty("busway")]
        public string Busway { get; set; }

        [JsonProperty("cable_bundle")]
        public string CableBundle { get; set; }

        [JsonProperty("cable_tray")]
        public string CableTray { get; set; }

        [JsonProperty("duct")]
        public string Duct { get; set; }

        [JsonProperty("electrical_box")]
        public string ElectricalBox { get; set; }

        /// <summary>
        /// A separate key from "busway", so each needs its own translation.
        /// </summary>
        [JsonProperty("electrical_busway")]
        public string ElectricalBusway { get; set; }      

        /// <summary>
        /// PenetrantStructural binds the same "mechanical_support" key to an object. Here it must
        /// be a plain string, so the two JSON locations have different shapes.
        /// </summary>
        [JsonProperty("mechanical_support")]
        public string MechanicalSupport { get; set; }

        [JsonProperty("metallic")]
        public string Metallic { get; set; }

        [JsonProperty("mixed")]
        public string Mixed { get; set; }

        [JsonProperty("non_metallic")]
        public string NonMetallic { get; set; }

        [JsonProperty("hvac")]
        public string Hvac { get; set; }

        [JsonProperty("structural")]
        public string Structural { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("valve")]
        public string Valve { get; set; }
    }
}
