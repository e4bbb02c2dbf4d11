/*
 * Country record read by Newtonsoft.Json from the code, mo and name keys, and exposed through the
 * ICountry contract so callers need not depend on this web type.
 */
namespace VelvaVan.Standard.Models.Web.Responses
{
    using VelvaVan.Standard.Models.Contracts;
    using Newtonsoft.Json;

    public class CountryResponse : ICountry
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("mo")]
        public string MO { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
