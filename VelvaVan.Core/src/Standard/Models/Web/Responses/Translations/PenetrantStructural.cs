/*
 * Holds labels for structural penetrants and nests a MechanicalSupport object under
 * "mechanical_support". Newtonsoft.Json builds that object only when the key holds a JSON object.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class PenetrantStructural
    {
        [JsonProperty("angle")]
        public string Angle { get; set; }

        [JsonProperty("bar_joist")]
        public string BarJoist { get; set; }

        [JsonProperty("beam")]
        public string Beam { get; set; }

        [JsonProperty("column")]
        public string Column { get; set; }

        [JsonProperty("other_details")]
        public string OtherDetails { get; set; }

        [JsonProperty("tube_steel")]
        public string TubeSteel { get; set; }

        /// <summary>
        /// An object here but a string in Penetrant. An absent key leaves it null, so check it
        /// before reading Title.
        /// </summary>
        [JsonProperty("mechanical_support")]
        public MechanicalSupport MechanicalSupport { get; set; }
    }

    public class MechanicalSupport
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("steel_strut")]
        public string SteelStrut { get; set; }

        [JsonProperty("steel_beam")]
        public string SteelBeam { get; set; }
    }
}
