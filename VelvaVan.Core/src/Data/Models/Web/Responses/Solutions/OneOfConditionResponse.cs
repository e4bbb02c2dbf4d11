/*
 * Deserializes a oneOf condition together with its list of option values. It turns the whole
 * condition into a OneOfCondition entity by copying the key and guid and rebuilding each value as
 * a OneOfConditionValue.
 */
namespace VelvaVan.Data.Models.Web.Responses.Solutions
{
    using System.Collections.Generic;
    using VelvaVan.Standard.Models.App.Entities;
    using Newtonsoft.Json;
    using Pelvilix.Data.Extensions;

    public class OneOfConditionResponse
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("value")]
        public IList<OneOfConditionValueResponse> Value { get; set; }

        public OneOfCondition ConvertToOneOfCondition()
        {
            OneOfCondition oneOfCondition = new OneOfCondition
            {
                Key = Key,
                Guid = Guid,
            };

            // When there are no values, the result keeps the key and guid but leaves Value at the
            // entity's default.
            if (Value is null)
            {
                return oneOfCondition;
            }

            List<OneOfConditionValue> oneOfConditionsValues = new List<OneOfConditionValue>();

            // IList has no ForEach member of its own, so this call is an extension method. Each
            // response value is copied field by field into a new OneOfConditionValue.
            Value.ForEach(x => oneOfConditionsValues.Add(new OneOfConditionValue
            {
                Key = x.Key,
                Guid = x.Guid,
                Default = x.Default,
                Label = x.Label,
                Result = x.Result,
                TypicalIds = x.TypicalIds,
                OptionsIds = x.OptionsIds
            }));

            oneOfCondition.Value = new List<OneOfConditionValue>(oneOfConditionsValues);
            return oneOfCondition;
        }
    }
}
