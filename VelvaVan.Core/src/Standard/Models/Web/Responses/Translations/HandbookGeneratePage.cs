/*
 * Maps a page's translation JSON onto HandbookGeneratePage, whose string labels sit beside nested
 * objects: HandbookBlock under the hyphenated key "handbook-block", and two CarinaUiDocumentation
 * values under "levels" and "solutions-navigation". ModalDeleteProject binds its own four keys and
 * is not nested in HandbookGeneratePage. Newtonsoft.Json fills each object from its key, and a
 * missing key leaves the property null.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class HandbookGeneratePage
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
        /// <summary>
        /// The hyphen in the key is why an explicit JsonProperty name is needed, since a C# name
        /// cannot contain it.
        /// </summary>
        [JsonProperty("handbook-block")]
        public HandbookBlock HandbookBlock { get; set; }
        [JsonProperty("levels")]
        public CarinaUiDocumentation Levels { get; set; }
        [JsonProperty("solutions-navigation")]
        public CarinaUiDocumentation SolutionsNavigation { get; set; }
    }

    public class HandbookBlock
    {
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("upload_logo_file")]
        public string UploadLogoFile { get; set; }
        [JsonProperty("upload_desc")]
        public string UploadDesc { get; set; }
        [JsonProperty("image_browse")]
        public string ImageBrowse { get; set; }
        [JsonProperty("button")]
        public string Button { get; set; }
        [JsonProperty("comments")]
        public string Comments { get; set; }
        [JsonProperty("project")]
        public string Project { get; set; }
        [JsonProperty("location")]
        public string Location { get; set; }
    }

    /// <summary>
    /// Unlike the snake_case keys elsewhere in this file, these keys are camelCase, and
    /// serialization writes them exactly as given.
    /// </summary>
    public class ModalDeleteProject
    {
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("confirmButtonTitle")]
        public string ConfirmButtonTitle { get; set; }
        [JsonProperty("declineButtonTitle")]
        public string DeclineButtonTitle { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
