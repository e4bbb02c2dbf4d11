/*
 * Holds the limit and total of a paged web response under lowercase JSON keys.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Bases
{
	public class Pagination
	{
		[JsonProperty("limit")]
		public int Limit { get; set; }
		[JsonProperty("total")]
		public int Total { get; set; }
	}
}
