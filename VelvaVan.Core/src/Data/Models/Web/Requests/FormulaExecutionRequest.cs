namespace VelvaVan.Data.Models.Web.Requests
{
    using System.Collections.Generic;
    using System.Linq;
    using Data.Models.Web.Requests.Solutions;
    using VelvaVan.Standard.Models.App.Entities;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents the ARP application formula execution request model class.
    /// </summary>
    public class FormulaExecutionRequest
    {
        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        [JsonProperty("parameters")]
        public List<FormulaExecutionParameterRequest> Parameters { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaExecutionRequest"/> class.
        /// </summary>
        /// <param name="instances">The instances.</param>
        public FormulaExecutionRequest(ICollection<InstanceClass> instances)
        {
            // With no instances Parameters stays null, so the request carries no parameter list.
            if (instances is null || !instances.Any())
            {
                return;
            }

            // Each instance becomes one id and value pair in the same order, using IdJson as the
            // id; three instances give three entries.
            Parameters = new List<FormulaExecutionParameterRequest>();
            instances.ToList()
                     .ForEach(
                         x => Parameters.Add(new FormulaExecutionParameterRequest
                         {
                             Id = x.IdJson,
                             Value = x.Value
                         }));
        }
    }
}
