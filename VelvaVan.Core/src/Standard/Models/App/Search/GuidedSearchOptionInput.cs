/*
 * Describes one input field of a guided-search option, bound to JSON through explicit key names.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Search
{
	public class GuidedSearchOptionInput
	{
		[JsonProperty("DataType")]
		public string DataType { get; set; }

		/// <summary>
		/// An int here, unlike the string ExternalId of options and steps.
		/// </summary>
		[JsonProperty("ExternalId")]
		public int ExternalId { get; set; }

		[JsonProperty("Max")]
		public int Max { get; set; }

		[JsonProperty("Min")]
		public int Min { get; set; }

		[JsonProperty("Seq")]
		public int Seq { get; set; }

		[JsonProperty("TranslationKey")]
		public string TranslationKey { get; set; }

		[JsonProperty("UIName")]
		public string UIName { get; set; }

		/// <summary>
		/// The JSON key is lowercase "unit", unlike the other keys in this class.
		/// </summary>
		[JsonProperty("unit")]
		public string Unit { get; set; }
	}
}
