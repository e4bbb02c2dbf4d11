/*
 * Carries a web item's reading, editing, deleting and sharing flags under lowercase JSON keys.
 * WebBaseSolution holds it as its permissions.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Bases
{
    public class BasePermission
	{
        [JsonProperty("reading")]
        public bool Reading { get; set; }
        [JsonProperty("editing")]
        public bool Editing { get; set; }
        [JsonProperty("deleting")]
        public bool Deleting { get; set; }
        [JsonProperty("sharing")]
        public bool Sharing { get; set; }
    }
}
