/*
 * Maps the translation JSON for a Bom generation page onto Json.NET data classes. Deserializing
 * into BomGeneratePage fills its string properties and the nested BomBlock, CarinaUiDocumentation
 * and BomGeneratePageSolutionsNavigation objects. Each property is matched by the key in its
 * JsonProperty attribute, not by its C# name.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public partial class BomGeneratePage
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("hierarchy")]
        public string Hierarchy { get; set; }

        [JsonProperty("empty_grid")]
        public string EmptyGrid { get; set; }

        [JsonProperty("to_dashboard")]
        public string ToDashboard { get; set; }

        [JsonProperty("preloader")]
        public string Preloader { get; set; }

        [JsonProperty("bom_error")]
        public string BomError { get; set; }

        /// <summary>
        /// Hyphenated keys such as "bom-block" cannot be C# identifiers, so the attribute carries
        /// the JSON spelling. If the key string is changed, the property no longer binds and stays
        /// null.
        /// </summary>
        [JsonProperty("bom-block")]
        public BomBlock BomBlock { get; set; }

        [JsonProperty("levels")]
        public CarinaUiDocumentation Levels { get; set; }

        [JsonProperty("solutions-navigation")]
        public BomGeneratePageSolutionsNavigation SolutionsNavigation { get; set; }
    }

    public partial class BomBlock
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("button")]
        public string Button { get; set; }
    }

    public partial class CarinaUiDocumentation
    {
        [JsonProperty("title")]
        public string Title { get; set; }
    }

    public partial class BomGeneratePageSolutionsNavigation
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("row-menu")]
        public RowMenu RowMenu { get; set; }
    }

    public partial class RowMenu
    {
        [JsonProperty("edit")]
        public string Edit { get; set; }

        /// <summary>
        /// Because of NullValueHandling.Ignore, a null Rename is left out when serializing, and a
        /// JSON null is skipped when deserializing rather than assigned.
        /// </summary>
        [JsonProperty("rename", NullValueHandling = NullValueHandling.Ignore)]
        public string Rename { get; set; }

        [JsonProperty("duplicate")]
        public string Duplicate { get; set; }

        [JsonProperty("archive")]
        public string Archive { get; set; }

        [JsonProperty("share")]
        public string Share { get; set; }
    }
}
