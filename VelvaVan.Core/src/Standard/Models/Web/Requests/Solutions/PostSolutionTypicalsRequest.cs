/*
 * Posting variant of the typical entry. It takes the PDP id from the typical's own SelectedPdpId
 * and assigns a new Guid on each construction, so rebuilding one typical yields a different id;
 * the parameterless constructor leaves Id null.
 */
using VelvaVan.Standard.Models.App.Entities;
using System;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests.Solutions
{
    public class PostSolutionTypicalsRequest : SolutionTypicalsRequest
    {
        #region Constructors

        public PostSolutionTypicalsRequest() { }

        public PostSolutionTypicalsRequest(Typical typicals, Solution solutionsModel, int marketId) : base(typicals, solutionsModel, marketId, typicals.SelectedPdpId)
        {
            Id = Guid.NewGuid();
        }

        #endregion Constructors

        #region Public Properties

        [JsonProperty("id")]
        public object Id { get; set; }

        #endregion Public Properties
    }
}
