namespace VelvaVan.Data.Models.Web.Requests.Solutions
{
    using Newtonsoft.Json;

    /// <summary>
    /// Represents the ARP application formula execution parameter request class.
    /// </summary>
    public class FormulaExecutionParameterRequest
    {
        /// <summary>
        /// Gets or sets the parameter's identity value.
        /// </summary>
        /// <value>The identity.</value>
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the parameter's value.
        /// </summary>
        /// <value>The value.</value>
        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
