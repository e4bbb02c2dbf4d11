/*
 * Response models for solutions, project and service hierarchies, professional-service UI
 * commands, name suggestions and tokens. They hold data only, with no logic.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses
{
    public class ProfessionalServiceByProjectHierarchy : HierarchyEntity
    {
    }

    public class ProfessionalServiceHierarchy : HierarchyEntity
    {
    }

    public class ProfServiceUIResponse
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public List<PsUiCommandResponse> Commands { get; set; }
    }
    public class ProjectHierarchyResponse : HierarchyEntity<ProjectHierarchyResponse>
    {
    }

    public class PsUiCommandResponse
    {
        public string Name { get; set; }
        public string LocalizedName { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// The constraint limits T to SolutionTypicalsResponse or a subtype, each of which exposes a
    /// Typical under the JSON key "details".
    /// </summary>
    public class SolutionResponse<T> : VelvaVan.Standard.Models.Web.Bases.WebBaseSolution<T> where T : SolutionTypicalsResponse
    {
        public SolutionResponse()
        {
        }

        /// <summary>
        /// The instance count is carried as a string, not a number.
        /// </summary>
        [JsonProperty("instanceCount")]
        public string InstanceCount { get; set; }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }
    }

    public class SolutionTypicalsResponse : Models.Web.Bases.SolutionTypicalsBase
    {
        [JsonProperty("details")]
        public Models.App.Entities.Typical Details { get; set; }
    }

    public class SolutionsByProjectHierarchy : HierarchyEntity
    {
    }

    public class SubmitPSFormResponse
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("statusColor")]
        public string StatusColor { get; set; }
    }

    /// <summary>
    /// Adds an approval number to the name suggestion, so these objects can be used wherever a
    /// SuggestionNameResponse is expected.
    /// </summary>
    public class SuggestionApprovalNoResponse : SuggestionNameResponse
    {
        public string ApprovalNo { get; set; }
    }

    public class SuggestionNameResponse
    {
        public string Name { get; set; }
    }

	public class RevokeTokenResponse
	{
	}

	/// <summary>
	/// The snake_case names mirror the OAuth 2.0 token response fields access_token, expires_in and
	/// token_type, plus the OpenID Connect id_token, so they bind by name; expires_in is held as a
	/// string.
	/// </summary>
	public class TokenInfoResponse
	{
		public string access_token { get; set; }

		public string expires_in { get; set; }

		public string token_type { get; set; }

		public string id_token { get; set; }

		public Models.App.Entities.UserSubscribtion subscription_info { get; set; }
	}
}
