/*
 * Holds localized labels for insulation materials, each bound by Newtonsoft.Json to a snake_case
 * key, with absent keys left null. "polyiso" and "polyisocyanurate" are separate keys, so filling
 * one leaves the other null.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class InsulationType
    {
        [JsonProperty("ab_pvc")]
        public string AbPvc { get; set; }

        [JsonProperty("calcium_silicate")]
        public string CalciumSilicate { get; set; }

        [JsonProperty("cellular_glass")]
        public string CellularGlass { get; set; }

        [JsonProperty("duct_wrap")]
        public string DuctWrap { get; set; }

        [JsonProperty("glass_fiber")]
        public string GlassFiber { get; set; }

        /// <summary>
        /// C# forbids a member that has the same name as its enclosing type, so this property
        /// cannot be called InsulationType. The attribute keeps the "insulation_type" key.
        /// </summary>
        [JsonProperty("insulation_type")]
        public string InsulationTypeInsulationType { get; set; }

        [JsonProperty("mineral_fiber")]
        public string MineralFiber { get; set; }

        [JsonProperty("other_details")]
        public string OtherDetails { get; set; }

        [JsonProperty("phenolic")]
        public string Phenolic { get; set; }

        [JsonProperty("polyisocyanurate")]
        public string Polyisocyanurate { get; set; }

        [JsonProperty("polyethylene")]
        public string Polyethylene { get; set; }

        [JsonProperty("polyiso")]
        public string Polyiso { get; set; }

        [JsonProperty("polyolefin")]
        public string Polyolefin { get; set; }

        [JsonProperty("thermal_wrap")]
        public string ThermalWrap { get; set; }
    }
}
