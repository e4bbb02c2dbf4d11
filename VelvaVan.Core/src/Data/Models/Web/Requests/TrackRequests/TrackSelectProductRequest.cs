/*
 * Carries one string that Newtonsoft.Json maps to the JSON key pdpId.
 */
namespace VelvaVan.Data.Models.Web.Requests.TrackRequests;
using Newtonsoft.Json;
public record TrackSelectProductRequest
{
    [JsonProperty("pdpId")]
    public string PdpId { get; set; }
}
