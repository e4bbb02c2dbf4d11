/*
 * Describes the JSON shape of the questions translation bundle. The root object holds one
 * Questions section, which groups the buttons, create, markdown, state and steps sub-objects. Text
 * and Request are plain string pairs declared alongside them.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class FSSelectorPSQuestionsi18nTranslationModel
    {
        [JsonProperty("questions")]
        public Questions Questions { get; set; }
    }

    public class Questions
    {
        [JsonProperty("buttons")]
        public Buttons Buttons { get; set; }

        [JsonProperty("create")]
        public Create<string> Create { get; set; }

        [JsonProperty("markdown")]
        public Markdown Markdown { get; set; }

        [JsonProperty("state")]
        public State State { get; set; }

        [JsonProperty("steps")]
        public Steps Steps { get; set; }
    }

    public class Text
    {
        /// <summary>
        /// Length limits arrive as strings rather than numbers, so any numeric use must parse them
        /// first.
        /// </summary>
        [JsonProperty("max_length")]
        public string MaxLength { get; set; }

        [JsonProperty("min_length")]
        public string MinLength { get; set; }
    }

    public class Request
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
