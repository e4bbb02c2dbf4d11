using Newtonsoft.Json;
using System;

namespace VelvaVan.Core.Models.Web.Bases
{
    /// <summary>
    /// JSON base object whose "id" is either given or freshly generated.
    /// </summary>
    public class BaseGuidJson
    {
        [JsonProperty("id")]
        public Guid ID { get; set; }

        public BaseGuidJson(Guid id)
            => ID = id;

        /// <summary>
        /// Each parameterless instance gets a new random Guid.
        /// </summary>
        public BaseGuidJson()
            => ID = Guid.NewGuid();
    }
}
