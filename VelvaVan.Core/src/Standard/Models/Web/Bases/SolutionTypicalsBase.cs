/*
 * Holds a named typical with its list of item strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Pelvilix.Data.Converters;

namespace VelvaVan.Standard.Models.Web.Bases
{
	public class SolutionTypicalsBase
	{
		[JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>
		/// Items are read and written through JsonTemplatedConverter, not Newtonsoft's default list
		/// handling.
		/// </summary>
		[JsonProperty("items"), JsonConverter(typeof(JsonTemplatedConverter<IList<string>>))]
		public IList<string> Items { get; set; }
	}
}
