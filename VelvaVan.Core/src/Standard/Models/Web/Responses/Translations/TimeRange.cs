/*
 * Holds the two translated labels for a time range choice, read from the all_time and particular
 * keys.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class TimeRange
    {
        [JsonProperty("all_time")]
        public string AllTime { get; set; }

        [JsonProperty("particular")]
        public string Particular { get; set; }
    }
}
