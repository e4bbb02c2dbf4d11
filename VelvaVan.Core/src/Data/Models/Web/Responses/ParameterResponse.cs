/*
 * Describes one parameter as read from JSON. It has an integer id, tier and order, string fields
 * for name, label, default, unit, type and value, and validation details.
 */
namespace VelvaVan.Data.Models.Web.Responses
{
    using Newtonsoft.Json;

    public class ParameterResponse
    {
        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("name")]
        public string? Name { get; set; }

        [JsonProperty("default")]
        public string Default { get; set; }

        [JsonProperty("label")]
        public string? Label { get; set; }

        [JsonProperty("unit")]
        public string Unit { get; set; }

        [JsonProperty("tier")]
        public int Tier { get; set; }

        /// <summary>
        /// This JSON key is capitalized, unlike the lower-case keys around it, so serialization
        /// writes it as Type.
        /// </summary>
        [JsonProperty("Type")]
        public string? Type { get; set; }

        [JsonProperty("order")]
        public int Order { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// ValidationResponse builds itself from a new Validation when it is constructed.
        /// </summary>
        [JsonProperty("validation")]
        public Solutions.ValidationResponse Validation { get; set; }
    }
}
