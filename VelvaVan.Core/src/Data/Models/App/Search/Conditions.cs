/*
 * Bundles the parts of a condition read from JSON: oneOf conditions, option ids, key/value params
 * and typical ids.
 */
namespace VelvaVan.Data.Models.App.Search
{
    using System.Collections.Generic;
    using VelvaVan.Standard.Models.App.Entities;
    using Newtonsoft.Json;

    public class Conditions
    {
        [JsonProperty("oneOf")]
        public List<OneOfCondition>? OneOf { get; set; }

        /// <summary>
        /// Bound to the JSON key optionIds, although the property is named OptionsIds.
        /// </summary>
        [JsonProperty("optionIds")]
        public List<int>? OptionsIds { get; set; }

        [JsonProperty("params")]
        public List<ConditionParam>? Params { get; set; }

        [JsonProperty("typicalIds")]
        public List<int>? TypicalIds { get; set; }
    }
}
