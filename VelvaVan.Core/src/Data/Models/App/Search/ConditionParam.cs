/*
 * Holds one key/value string pair of a condition, bound to the JSON keys key and value.
 */
namespace VelvaVan.Data.Models.App.Search
{
    using Newtonsoft.Json;

    public class ConditionParam
    {
        [JsonProperty("key")]
        public string? Key { get; set; }

        [JsonProperty("value")]
        public string? Value { get; set; }
    }
}
