/*
 * One option of a oneOf condition as received in JSON: a default flag, key, guid, label, an
 * integer result, and the option and typical id lists that ConvertToOneOfCondition copies across.
 */
namespace VelvaVan.Data.Models.Web.Responses.Solutions
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class OneOfConditionValueResponse
    {
        [JsonProperty("default")]
        public bool Default { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("optionIds")]
        public List<int> OptionsIds { get; set; }

        [JsonProperty("result")]
        public int Result { get; set; }

        [JsonProperty("typicalIds")]
        public List<int> TypicalIds { get; set; }
    }
}
