/*
 * Holds one document version's metadata as read from JSON. Dates stay as raw strings and are never
 * parsed, size arrives as a double, byte length as an int, and the MD5 hash as a string.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Entities
{
    public class DocumentVersion
    {
        [JsonProperty("versionId")]
        public string VersionId { get; set; }

        [JsonProperty("createdAt")]
        public string CreatedAt { get; set; }

        [JsonProperty("modifiedAt")]
        public string ModifiedAt { get; set; }

        [JsonProperty("modifiedBy")]
        public string ModifiedBy { get; set; }

        [JsonProperty("size")]
        public double Size { get; set; }

        [JsonProperty("bytesLength")]
        public int BytesLength { get; set; }

        [JsonProperty("md5Hash")]
        public string Md5Hash { get; set; }
    }
}
