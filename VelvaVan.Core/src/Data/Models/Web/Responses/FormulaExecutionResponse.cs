/*
 * Holds the result of a formula execution as a string, read from the JSON key result.
 */
namespace VelvaVan.Data.Models.Web.Responses
{
    using Newtonsoft.Json;

    public class FormulaExecutionResponse
    {
        [JsonProperty("result")]
        public string Result { get; set; }
    }
}
