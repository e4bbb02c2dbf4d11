/*
 * Carries the penetrant sleeve details of JSON payloads. SleeveType and SleeveDescription read the
 * penetrantSleeveType and penetrantSleeveTypeOther keys, and a null IsSleeve means no value was
 * given.
 */
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Entities
{
    public class Sleeve : BaseEntity
    {
        [JsonProperty("isSleeve")]
        public bool? IsSleeve { get; set; }

        [JsonProperty("penetrantSleeveExtensionBeyondAssembly")]
        public string PenetrantSleeveExtensionBeyondAssembly { get; set; }

        [JsonProperty("penetrantSleeveType")]
        public string SleeveType { get; set; }

        [JsonProperty("penetrantSleeveTypeOther")]
        public string SleeveDescription { get; set; }
    }
}
