/*
 * Holds one guided-search step as a BaseEntity together with its top-level options.
 * CommonSearchOption's step constructor turns it into the root of a tree.
 */
using System.Collections.Generic;
using VelvaVan.Standard.Models.App.Entities.Bases;

namespace VelvaVan.Standard.Models.App.Search
{
	public class GuidedSearchStepData : BaseEntity
	{
		public string ExternalId { get; set; }

		public string UIName { get; set; }

		public int Seq { get; set; }

		public string TranslationKey { get; set; }

		/// <summary>
		/// Can be null; the root node then has no options.
		/// </summary>
		public List<GuidedSearchOption> Options { get; set; }
	}
}
