/*
 * Groups AdditionalFilter entries under a title and a control type, read from the JSON keys
 * filters, title and control_type.
 */
namespace VelvaVan.Data.Models.App.Search
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class AdditionalFilters
    {
        [JsonProperty("filters")]
        public List<AdditionalFilter>? Filters { get; set; }

        [JsonProperty("title")]
        public string? Title { get; set; }

        [JsonProperty("control_type")]
        public string? ControlType { get; set; }
    }
}
