/*
 * Flat body of six strings for a user's decision: action, agreement, country, customer id,
 * language and user id. Each is sent under its camelCase key with no defaults or checks.
 */
using System;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests
{
    public class UserDecisionRequest
    {
        [JsonProperty("action")]
        public string Action { get; set; }

        [JsonProperty("agreement")]
        public string Agreement { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("language")]
        public string Language { get; set; }

        [JsonProperty("userId")]
        public string UserId { get; set; }
    }
}
