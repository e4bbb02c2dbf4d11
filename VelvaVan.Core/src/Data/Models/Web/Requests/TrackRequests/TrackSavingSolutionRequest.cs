/*
 * Pairs a product id string with a double quantity, serialized as productId and quantity.
 */
using Newtonsoft.Json;

namespace VelvaVan.Data.Models.Web.Requests.TrackRequests;

public record TrackSavingSolutionRequest
{
    [JsonProperty("productId")]
    public string ProductId { get; set; }

    [JsonProperty("quantity")]
    public double Quantity { get; set; }
}
