/*
 * Tracking payload carrying one product identifier, written to JSON as pdpId.
 */
using Newtonsoft.Json;

namespace VelvaVan.Data.Models.Web.Requests.TrackRequest
{
    public class TrackSelectProductRequest
    {
        [JsonProperty("pdpId")]
        public string PdpId { get; set; }
    }
}
