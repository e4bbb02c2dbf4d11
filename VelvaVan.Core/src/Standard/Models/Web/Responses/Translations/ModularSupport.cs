/*
 * Describes the translation JSON for a support page as a tree of classes. ModularSupport holds
 * top-level labels and nests Faqs, QuickSelect and TemplateDesign, and QuickSelect nests Columns
 * in turn. Newtonsoft.Json walks the JSON and fills each level from the object under the matching
 * key. If an intermediate object is absent, its property stays null and everything beneath it is
 * out of reach, so reading ModularSupport.QuickSelect.Columns.Name needs a null check at each
 * step.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class ModularSupport
    {
        [JsonProperty("back_link")]
        public string BackLink { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("faqs")]
        public Faqs Faqs { get; set; }
        [JsonProperty("quick_select")]
        public QuickSelect QuickSelect { get; set; }
        [JsonProperty("template_design")]
        public TemplateDesign TemplateDesign { get; set; }
    }

    /// <summary>
    /// Wraps a single label so that "faqs" is read as a JSON object rather than a plain string; a
    /// bare string at that key fails to bind to this class.
    /// </summary>
    public class Faqs
    {
        [JsonProperty("button_title")]
        public string ButtonTitle { get; set; }
    }

    public class QuickSelect
    {
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("title_desc")]
        public string TitleDesc { get; set; }
        [JsonProperty("desc_title")]
        public string DescTitle { get; set; }
        [JsonProperty("desc")]
        public string Desc { get; set; }
        /// <summary>
        /// The more/less pair holds the two labels of one collapse toggle, and TemplateDesign
        /// repeats the same pair under the same keys.
        /// </summary>
        [JsonProperty("collapse_link_more")]
        public string CollapseLinkMore { get; set; }
        [JsonProperty("collapse_link_less")]
        public string CollapseLinkLess { get; set; }
        [JsonProperty("selected_items")]
        public string SelectedItems { get; set; }
        [JsonProperty("columns")]
        public Columns Columns { get; set; }
        [JsonProperty("bottom_button")]
        public string BottomButton { get; set; }
    }

    public class Columns
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("desc")]
        public string Desc { get; set; }
        [JsonProperty("actions")]
        public string Actions { get; set; }
    }

    public class TemplateDesign
    {
        [JsonProperty("title")]
        public string Title { get; set; }
        /// <summary>
        /// The left and right switch labels come first; the guided and custom descriptions and
        /// bottom buttons below them also come in matching pairs.
        /// </summary>
        [JsonProperty("label_switch_left")]
        public string LabelSwitchLeft { get; set; }
        [JsonProperty("label_switch_right")]
        public string LabelSwitchRight { get; set; }
        [JsonProperty("guided")]
        public string Guided { get; set; }
        [JsonProperty("custom")]
        public string Custom { get; set; }
        [JsonProperty("desc_title_custom")]
        public string DescTitleCustom { get; set; }
        [JsonProperty("desc_custom")]
        public string DescCustom { get; set; }
        [JsonProperty("desc_title_guided")]
        public string DescTitleGuided { get; set; }
        [JsonProperty("desc_guided")]
        public string DescGuided { get; set; }
        [JsonProperty("collapse_link_more")]
        public string CollapseLinkMore { get; set; }
        [JsonProperty("collapse_link_less")]
        public string CollapseLinkLess { get; set; }
        [JsonProperty("bottom_button_custom")]
        public string BottomButtonCustom { get; set; }
        [JsonProperty("bottom_button_guided")]
        public string BottomButtonGuided { get; set; }
    }
}
