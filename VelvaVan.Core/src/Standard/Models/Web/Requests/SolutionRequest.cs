/*
 * Request bodies for solution and typical endpoints. SolutionRequest flattens a Solution and a
 * market id into JSON fields and projects each TypicalsItems entry into a SolutionTypicalsRequest,
 * which wraps a TypicalRequest built from the same market and PDP id. UnAssignedSolutionRequest
 * adds a parentId that is written even when null. TypicalsRequest and TypicalsResultRequest take
 * identifier strings through setters that sort them into ints or strings in a parallel object
 * list, and that list is what reaches JSON.
 */
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Search;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Pelvilix.Data.Extensions;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.Web.Requests
{
	public class ApprovalSuggestionRequest
	{
		public string text { get; set; }

		public int size { get; set; }

		public string system { get; set; }
	}

	public class DeleteSolutionRequest
	{
		/// <summary>
		/// A freshly built instance serializes as {"archived": true} unless IsDeleted is cleared.
		/// </summary>
		[JsonProperty("archived")]
		public bool IsDeleted { get; set; } = true;
	}

	public class PostAllSolutionsRequest : BasePostAllIds
	{
		/// <summary>
		/// Only forwards the ids to the base. Filter, limit, offset, sort and instanceIds keep
		/// their defaults until set: null, 100, 0, "lastModifiedOn-" and null.
		/// </summary>
		public PostAllSolutionsRequest(IEnumerable<Guid> solutionIDs) : base(solutionIDs)
		{
		}

		[JsonProperty("filter")]
		public string Filter { get; set; }

		[JsonProperty("limit")]
		public int Limit { get; set; } = 100;

		[JsonProperty("offset")]
		public int Offset { get; set; } = 0;

		[JsonProperty("sort")]
		public string Sort { get; set; } = "lastModifiedOn-";

		[JsonProperty("instanceIds")]
		public IList<Guid> InstanceIDs { get; set; }
	}

	public class ProjectSolutionRequest
	{
		public string id { get; set; }

		public string entityType { get; set; }

		public string entityName { get; set; }
	}

	public class SolutionRequest
	{
		#region Constructors

		/// <summary>
		/// Copies the solution's fields and stamps MarketID; primaryPdpId is used only to build
		/// each typical's details. Typicals is a deferred LINQ projection, so every enumeration,
		/// serialization included, creates fresh SolutionTypicalsRequest objects from the
		/// solution's current TypicalsItems. A null TypicalsItems throws here, because Select
		/// rejects a null source.
		/// </summary>
		public SolutionRequest(Solution solutionsModel, int marketId, string primaryPdpId)
		{
			Name = solutionsModel.name;
			Type = solutionsModel.SolutionType;
			InstanceIDs = solutionsModel.instanceIds;
			Typicals = solutionsModel.TypicalsItems.Select(x => new SolutionTypicalsRequest(x, solutionsModel, marketId, primaryPdpId));
			Description = solutionsModel.Description;
			IdJson = solutionsModel.ID;
			State = solutionsModel.state;
			MarketID = marketId;
		}

		#endregion Constructors

		#region Public Properties

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("type")]
		public enSolutionType Type { get; set; }

		[JsonProperty("instanceIds")]
		public IList<Guid> InstanceIDs { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		[JsonProperty("marketId")]
		public int MarketID { get; set; }

		[JsonProperty("id")]
		public Guid IdJson { get; set; }

		[JsonProperty("state")]
		public string State { get; set; }

		[JsonProperty("typicals")]
		public IEnumerable<SolutionTypicalsRequest> Typicals { get; set; }

		#endregion Public Properties
	}

	public class UnAssignedSolutionRequest : SolutionRequest
	{
		/// <summary>
		/// NullValueHandling.Include overrides serializer settings that drop nulls, so an unset
		/// ParentID still goes out as "parentId": null.
		/// </summary>
		[JsonProperty("parentId", NullValueHandling = NullValueHandling.Include)]
		public Guid? ParentID { get; set; }

		public UnAssignedSolutionRequest(Solution model, int marketId, string selectedPdpId) : base(model, marketId, selectedPdpId)
		{
		}
	}

    public class SolutionTypicalsRequest : VelvaVan.Standard.Models.Web.Requests.Solutions.SolutionTypicalRequest
    {
        public SolutionTypicalsRequest()
        {
        }

        #region Constructors

        /// <summary>
        /// Name comes from the solution, not the typical, so every typical of one solution carries
        /// the solution's name. SolutionID ties the entry back to that solution.
        /// </summary>
        public SolutionTypicalsRequest(Typical typicals, Solution solutionsModel, int marketId, string primaryPdpId)
        {
            Name = solutionsModel.name;
            SolutionID = solutionsModel.ID;
            Details = new VelvaVan.Standard.Models.Web.Requests.Solutions.TypicalRequest(typicals, marketId, primaryPdpId);
        }

        #endregion Constructors

        #region Public Properties

        [JsonProperty("solutionId")]
        public Guid? SolutionID { get; set; }

        #endregion Public Properties
    }

    public class TypicalsRequest
	{
		#region Public Properties

		public IList<string> TypicalIDs
		{
			set
			{
				// Appends to TypicalIDsJSON on each assignment and ignores null. Text that
				// int.TryParse accepts is stored as an int, so ["12","x"] becomes [12,"x"] in
				// JSON.
				if (value != null)
					value.ForEach(x =>
					{
						try
						{
							if (int.TryParse(x, out int xint))
							{
								TypicalIDsJSON.Add(xint);
							}
							else
							{
								TypicalIDsJSON.Add(x);
							}
						}
						catch (Exception ex)
						{
							LogService.Log(ex, "", nameof(TypicalIDs));
						}
					});
			}
		}

		[JsonProperty("typicalIds")]
		public IList<object> TypicalIDsJSON { get; set; } = new List<object>();

		#endregion Public Properties
	}

	public class TypicalsResultRequest
	{
		#region Public Properties

		/// <summary>
		/// The getter returns every entry as text, so options stored as ints come back as they were
		/// set, e.g. after setting ["5","a"] it returns ["5","a"].
		/// </summary>
		public IList<string> SelectedOptions
		{
			// Because ToString runs on the stored ints, numeric text is normalised on the way
			// back: setting "007" returns "7".
			get
			{
				return SelectedOptionsJSON.Select(x => x.ToString()).ToList();
			}
			set
			{
				if (value != null)
					value.ForEach(x =>
					{
						try
						{
							if (int.TryParse(x, out int xint))
							{
								SelectedOptionsJSON.Add(xint);
							}
							else
							{
								SelectedOptionsJSON.Add(x);
							}
						}
						catch (Exception ex)
						{
							LogService.Log(ex, "", nameof(SelectedOptions));
						}
					});
			}
		}

		[JsonProperty("productId")]
		public int ProductID { get; set; }

		[JsonProperty("inputs")]
		public List<InputOption> Inputs { get; set; }

		/// <summary>
		/// Defaults to 20 items per page, while Page starts at 0.
		/// </summary>
		[JsonProperty("take")]
		public int Take { get; set; } = 20;

		[JsonProperty("options")]
		public List<object> SelectedOptionsJSON { get; set; } = new List<object>();

		[JsonProperty("page")]
		public int Page { get; set; }

		[JsonProperty("approvalNo")]
		public string ApprovalNo { get; set; }

		[JsonProperty("additionalFilters")]
		public List<string> AdditionalFilters { get; set; }

		#endregion Public Properties
	}
}
