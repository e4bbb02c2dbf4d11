namespace VelvaVan.Data.Models.Web.Responses
{
    using System.Collections.Generic;
    using VelvaVan.Standard.Models.App.Entities;
    using Newtonsoft.Json;

    /// <summary>
    /// Class ResolveFormulaResponse.
    /// </summary>
    public class ResolveFormulaResponse
    {
        /// <summary>
        /// The Created at.
        /// </summary>
        [JsonProperty("createdAt")]
        public string CreatedAt { get; set; }

        /// <summary>
        /// The Depricate of flag.
        /// </summary>
        [JsonProperty("depricated")]
        public bool? Depricated { get; set; }

        /// <summary>
        /// The Formula.
        /// </summary>
        [JsonProperty("formula")]
        public string Formula { get; set; }

        /// <summary>
        /// The Hash.
        /// </summary>
        [JsonProperty("hash")]
        public string Hash { get; set; }

        /// <summary>
        /// The identifier.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// The name.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// The parameters.
        /// </summary>
        [JsonProperty("parameters")]
        public List<InstanceClass> Parameters { get; set; }

        /// <summary>
        /// The related to.
        /// </summary>
        [JsonProperty("relatedTo")]
        public string RelatedTo { get; set; }

        /// <summary>
        /// The revision.
        /// </summary>
        [JsonProperty("rev")]
        public int Rev { get; set; }

        /// <summary>
        /// The unit.
        /// </summary>
        [JsonProperty("unit")]
        public string Unit { get; set; }

        /// <summary>
        /// The Update at.
        /// </summary>
        [JsonProperty("updatedAt")]
        public string UpdatedAt { get; set; }

        /// <summary>
        /// The universally unique identifier.
        /// </summary>
        [JsonProperty("uuid")]
        public string Uuid { get; set; }
    }
}
