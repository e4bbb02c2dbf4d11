/*
 * Holds four localized labels, each bound by Newtonsoft.Json to a snake_case key. A key missing
 * from the JSON leaves its property null, so callers must handle null labels.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class AccessibilityType
    {
        [JsonProperty("both_sides")]
        public string BothSides { get; set; }

        [JsonProperty("bottom_side")]
        public string BottomSide { get; set; }

        [JsonProperty("one_side")]
        public string OneSide { get; set; }

        [JsonProperty("top_side")]
        public string TopSide { get; set; }
    }
}
