/*
 * Has the same JSON shape as Conditions, except that its oneOf entries are OneOfConditionResponse
 * objects. Each of these turns into a OneOfCondition through ConvertToOneOfCondition.
 */
namespace VelvaVan.Data.Models.Web.Responses.Solutions
{
    using System.Collections.Generic;
    using VelvaVan.Data.Models.App.Search;
    using Newtonsoft.Json;

    public class ConditionResponse
    {
        [JsonProperty("oneOf")]
        public List<OneOfConditionResponse> OneOf { get; set; }

        [JsonProperty("optionIds")]
        public List<int> OptionsIds { get; set; }

        [JsonProperty("params")]
        public List<ConditionParam> Params { get; set; }

        [JsonProperty("typicalIds")]
        public List<int> TypicalIds { get; set; }
    }
}
