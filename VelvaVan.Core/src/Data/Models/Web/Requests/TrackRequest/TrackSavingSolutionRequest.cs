/*
 * Tracking payload that pairs a product id with a quantity, written to JSON under the keys
 * productId and quantity.
 */
using Newtonsoft.Json;

namespace VelvaVan.Data.Models.Web.Requests.TrackRequest
{
    public class TrackSavingSolutionRequest
    {
        [JsonProperty("productId")]
        public string ProductId { get; set; }
        [JsonProperty("quantity")]
        public double Quantity { get; set; }
    }
}
