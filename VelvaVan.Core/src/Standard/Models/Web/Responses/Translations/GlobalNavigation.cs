/*
 * Holds navigation labels read from a JSON translation object. GlobalNavigation maps ten string
 * keys and nests an Applications object under "applications", so one deserialization fills both
 * levels. An absent key leaves its property null. An absent "applications" object leaves
 * Applications null, so readers must check it before reaching its members.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class GlobalNavigation
    {
        [JsonProperty("admin")]
        public string Admin { get; set; }
        [JsonProperty("dashboard")]
        public string Dashboard { get; set; }
        [JsonProperty("bom")]
        public string Bom { get; set; }
        [JsonProperty("reports")]
        public string Reports { get; set; }
        [JsonProperty("recent")]
        public string Recent { get; set; }
        [JsonProperty("apps")]
        public string Apps { get; set; }
        [JsonProperty("projects")]
        public string Projects { get; set; }
        [JsonProperty("solutions")]
        public string Solutions { get; set; }
        [JsonProperty("documents")]
        public string Documents { get; set; }
        [JsonProperty("created")]
        public string Created { get; set; }
        /// <summary>
        /// A nested object whose snake_case keys, such as "mep_selector", map to PascalCase names
        /// in Applications.
        /// </summary>
        [JsonProperty("applications")]
        public Applications Applications { get; set; }
    }

    public class Applications
    {
        [JsonProperty("professional_services")]
        public string ProfessionalServices { get; set; }
        [JsonProperty("mep_selector")]
        public string MepSelector { get; set; }
        [JsonProperty("orion")]
        public string Orion { get; set; }
        [JsonProperty("fs_selector")]
        public string FsSelector { get; set; }
        [JsonProperty("demo")]
        public string Demo { get; set; }
    }
}
