/*
 * Holds one project record mapped from JSON, binding the keys name, id, city, address1 and zipCode
 * to string properties with a Project prefix.
 */
namespace VelvaVan.Data.Models.App.EJ
{
    using Newtonsoft.Json;

    public class ProfessionalServiceProject
    {
        [JsonProperty("name")]
        public string ProjectName { get; set; }

        [JsonProperty("id")]
        public string ProjectId { get; set; }

        [JsonProperty("city")]
        public string ProjectCity { get; set; }

        [JsonProperty("address1")]
        public string ProjectAddress { get; set; }

        [JsonProperty("zipCode")]
        public string ProjectZip { get; set; }
    }
}
