/*
 * Carries one string, mapped by Newtonsoft.Json to the JSON key typicalName.
 */
using Newtonsoft.Json;

namespace VelvaVan.Data.Models.Web.Requests.TrackRequests;
public record TrackSelectTypicalRequest
{
    [JsonProperty("typicalName")]
    public string TypicalName { get; set; }
}
