/*
 * Pairs an input id with an integer value for JSON; StepNumber never goes into JSON.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Search
{
	public class InputOption
	{
		[JsonProperty("id")]
		public int Id { get; set; }

		[JsonProperty("value")]
		public int Value { get; set; }

		[JsonIgnore]
		public int StepNumber { get; set; }
	}
}
