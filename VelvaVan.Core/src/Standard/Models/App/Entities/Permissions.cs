/*
 * Carries the reading, editing, sharing and deleting flags from JSON; the Permissions setter on
 * Project copies them into its own columns.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Entities
{
    public class Permissions
    {
        [JsonProperty("reading")]
        public bool Reading { get; set; }
        [JsonProperty("editing")]
        public bool Editing { get; set; }
        [JsonProperty("sharing")]
        public bool Sharing { get; set; }
        [JsonProperty("Deleting")]
        public bool Deleting { get; set; }
    }
}
