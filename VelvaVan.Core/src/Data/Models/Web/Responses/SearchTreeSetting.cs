/*
 * Holds a nullable tree id string read from the JSON key treeId.
 */
namespace VelvaVan.Data.Models.Web.Responses
{
    using Newtonsoft.Json;

    public class SearchTreeSetting
    {
        [JsonProperty("treeId")]
        public string? TreeID { get; set; }
    }
}
