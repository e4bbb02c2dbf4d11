/*
 * Holds a single country string, written to JSON under the short key "mo".
 */
using VelvaVan.Standard.Models.App.Entities;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests
{
    public class MarketOriginalCountryRequest
    {
        [JsonProperty("mo")]
        public string MarketOriginalCountry { get; set; }
    }
}
