/*
 * Maps one JSON filter option with name, product list, translation key, value and tooltip. Every
 * property is nullable, so a key missing from the JSON leaves that property null.
 */
namespace VelvaVan.Data.Models.App.Search
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class AdditionalFilter
    {
        [JsonProperty("name")]
        public string? Name { get; set; }

        [JsonProperty("products")]
        public List<string>? Products { get; set; }

        [JsonProperty("translationKey")]
        public string? TranslationKey { get; set; }

        [JsonProperty("value")]
        public string? Value { get; set; }

        [JsonProperty("tooltip")]
        public string? ToolTip { get; set; }
    }
}
