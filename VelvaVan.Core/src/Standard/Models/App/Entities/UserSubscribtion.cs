/*
 * Describes a user's subscription record in the Users_Subscriptions table, with authorization
 * entries that are received as JSON but not stored. GetCountryCode picks the country from, in
 * order, the JSON country value, the first authorization entry and a fixed fallback.
 */
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("Users_Subscriptions")]
    public class UserSubscribtion : BaseUserEntity
    {
        [JsonProperty("country")]
        [NotMapped]
        public string CountryJSON { get; set; }

        /// <summary>
        /// CountryJSON wins when it is non-empty. Otherwise the first entry's Country is used, then
        /// "US" when there is no entry or its Country is null. An entry with Country "" returns "",
        /// because ?? tests only for null.
        /// </summary>
        public string GetCountryCode()
        {
            return !string.IsNullOrEmpty(CountryJSON) ? CountryJSON : AuthorizationEntryListObject?.Country ?? "US";
        }

        [JsonIgnore]
        public bool IsWorkflowRegionSelected { get; set; }

        public string ClientID { get; set; }

        public string CustomerID { get; set; }

        public string CountryOfResidence { get; set; }

        public string LogonID { get; set; }

        public string UID { get; set; }

        [NotMapped]
        [JsonProperty("AuthorizationEntryList")]
        public IList<AuthorizationEntryList> AuthorizationEntryList { get; set; }

        /// <summary>
        /// Null when the list is null or empty; this class only ever uses the first entry.
        /// </summary>
        [NotMapped]
        [JsonIgnore]
        public AuthorizationEntryList AuthorizationEntryListObject => this.AuthorizationEntryList?.FirstOrDefault();
    }

    public class AuthorizationEntryList
    {
        public Guid Id { get; set; }

        public string Scopes { get; set; }

        public string CustomerID { get; set; }

        public string CustomerName { get; set; }

        public string ContactIDs { get; set; }

        public string ContactFirstName { get; set; }

        public string ContactLastName { get; set; }

        public string Roles { get; set; }

        public string Licenses { get; set; }

        public string CustomerOriginID { get; set; }

        public string ContactOriginID { get; set; }

        public string Street { get; set; }

        public string SecondaryName { get; set; }

        public string PostalCode { get; set; }

        public string City { get; set; }

        public string Country { get; set; }
    }

}
