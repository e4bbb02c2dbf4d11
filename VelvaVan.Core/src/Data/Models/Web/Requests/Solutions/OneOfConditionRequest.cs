/*
 * Serializes a OneOfCondition as key, guid and value, all copied from it in the constructor.
 */
namespace VelvaVan.Data.Models.Web.Requests.Solutions
{
    using System.Collections.Generic;
    using VelvaVan.Standard.Models.App.Entities;
    using Newtonsoft.Json;

    public class OneOfConditionRequest
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("value")]
        public List<OneOfConditionValue> Value { get; set; }

        public OneOfConditionRequest(OneOfCondition oneOfCondition)
        {
            Key = oneOfCondition.Key;
            Guid = oneOfCondition.Guid;

            // The double negation means Value is null when the source Value is null. Otherwise
            // Value is a new list of the same items, so adding to or removing from the source list
            // leaves this one unchanged.
            Value = !(oneOfCondition.Value is not null) ? null :
                new List<OneOfConditionValue>(oneOfCondition.Value);
        }
    }
}
