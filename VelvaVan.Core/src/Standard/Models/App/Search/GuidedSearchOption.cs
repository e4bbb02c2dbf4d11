/*
 * Holds one guided-search option as read from its source, with child options, implied options and
 * input fields. CommonSearchOption copies it into its own tree. Its lists have no defaults and can
 * be null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Enums;

namespace VelvaVan.Standard.Models.App.Search
{
	public class GuidedSearchOption
	{
		/// <summary>
		/// Spelled ExternalID here; CommonSearchOption copies it into ExternalId.
		/// </summary>
		public string ExternalID { get; set; }

		public string UIName { get; set; }

		public string Name { get; set; }

		public int Seq { get; set; }

		public enGuidedSearchOptionAction Action { get; set; }

		public string TranslationKey { get; set; }

		public string InfoKey { get; set; }

		public List<GuidedSearchOption> Options { get; set; }

		public List<GuidedSearchOption> Implies { get; set; }

		public List<GuidedSearchOptionInput> Inputs { get; set; }
	}
}
