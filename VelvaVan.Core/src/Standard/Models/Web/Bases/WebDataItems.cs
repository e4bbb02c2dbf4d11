/*
 * Wraps one page of web results: pagination details plus the items of that page.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Bases
{
	public class WebDataItems<T>
	{
		[JsonProperty("pagination")]
		public Pagination Pagination { get; set; }

		/// <summary>
		/// Has no JsonProperty, so Data binds by Newtonsoft's default name matching.
		/// </summary>
		public IList<T> Data { get; set; }
	}
}
