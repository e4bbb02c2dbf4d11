/*
 * Tracking payload carrying one typical's name, written to JSON as typicalName.
 */
using Newtonsoft.Json;

namespace VelvaVan.Data.Models.Web.Requests.TrackRequest
{
    public class TrackSelectTypicalRequest
    {
        [JsonProperty("typicalName")]
        public string TypicalName { get; set; }
    }
}
