/*
 * Turns the two guided-search source shapes, a step and its options, into one recursive tree of
 * CommonSearchOption nodes. The step constructor copies the step's fields and converts each of its
 * options with the option constructor. That constructor recurses into nested Options and Implies.
 * The list properties start empty, so a null source list yields an empty list rather than null.
 */
using System.Collections.Generic;
using VelvaVan.Standard.Models.App.Enums;

namespace VelvaVan.Standard.Models.App.Search
{
	public class CommonSearchOption
	{
		public string ExternalId { get; set; }

		public string UIName { get; set; }

		public string Name { get; set; }

		public int Seq { get; set; }

		public enGuidedSearchOptionAction Action { get; set; }

		public string TranslationKey { get; set; }

		public string InfoKey { get; set; }

		public List<CommonSearchOption> Options { get; set; } = new List<CommonSearchOption>();


		public List<CommonSearchOption> Implies { get; set; } = new List<CommonSearchOption>();

		public List<GuidedSearchOptionInput> Inputs { get; set; } = new List<GuidedSearchOptionInput>();

		/// <summary>
		/// A step has no Name, Action or InfoKey, so on a root node these keep their defaults:
		/// null, and the enum's zero value for Action.
		/// </summary>
		public CommonSearchOption(GuidedSearchStepData rootOption)
		{
			ExternalId = rootOption.ExternalId;
			UIName = rootOption.UIName;
			Seq = rootOption.Seq;
			TranslationKey = rootOption.TranslationKey;
			rootOption.Options?.ForEach(x => { Options.Add(new CommonSearchOption(x)); });
		}

		public CommonSearchOption(GuidedSearchOption childOption)
		{
			ExternalId = childOption.ExternalID;
			UIName = childOption.UIName;
			Name = childOption.Name;
			Seq = childOption.Seq;
			Action = childOption.Action;
			InfoKey = childOption.InfoKey;
			TranslationKey = childOption.TranslationKey;
			// Each nested option becomes a new node here, so the whole subtree is rebuilt depth
			// first.
			childOption.Options?.ForEach(x => { Options.Add(new CommonSearchOption(x)); });
			childOption.Implies?.ForEach(x => { Implies.Add(new CommonSearchOption(x)); });
			// Shares the source list instead of copying it; a null source keeps the empty
			// default.
			Inputs = childOption.Inputs ?? Inputs;
		}
	}
}
