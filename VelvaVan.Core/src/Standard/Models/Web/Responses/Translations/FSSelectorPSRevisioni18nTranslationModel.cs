/*
 * Mirrors the questions model for the revision bundle. The root holds one Revision section with
 * the same buttons, create, markdown, state and steps keys and property types as Questions.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class FSSelectorPSRevisioni18nTranslationModel
    {
        [JsonProperty("revision")]
        public Revision Revision { get; set; }
    }

    public class Revision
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
}
