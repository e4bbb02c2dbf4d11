/*
 * JSON shape for subscription info: client, logon and user ids, plus the list of authorization
 * entries read from the subscriptions key.
 */
using System.Collections.Generic;
using VelvaVan.Standard.Models.App.Entities;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses
{
	public class SubscriptionInfoResponse
	{
		[JsonProperty("clientid")]
		public string ClientId { get; set; }
		[JsonProperty("logonid")]
		public string LogonId { get; set; }
		[JsonProperty("uId")]
		public string UId { get; set; }
		[JsonProperty("subscriptions")]
		public IList<AuthorizationEntryList> Subscribtions { get; set; }
	}
}
