namespace VelvaVan.Data.Models.Web.Requests.Solutions
{
    using System.Collections.Generic;
    using VelvaVan.Data.Models.App.Search;
    using Newtonsoft.Json;

    /// <summary>
    /// Class ResolveFormulaRequest.
    /// </summary>
    public class ResolveFormulaRequest
    {
        /// <summary>
        /// The oneOf.
        /// </summary>
        [JsonProperty("oneOf")]
        public List<string>? OneOf { get; set; }

        /// <summary>
        /// The option ids.
        /// </summary>
        [JsonProperty("optionIds")]
        public List<int> OptionsIds { get; set; } = new List<int>();

        /// <summary>
        /// The parameters.
        /// </summary>
        [JsonProperty("params")]
        public List<ConditionParam> Params { get; set; } = new List<ConditionParam>();

        /// <summary>
        /// The typical ids.
        /// </summary>
        [JsonProperty("typicalIds")]
        public List<int> TypicalIds { get; set; } = new List<int>();
    }
}
