/*
 * Converts UserSettings into a JSON request. The id comes from SettingsID, and each settings entry
 * becomes a key/value pair whose key is turned into a string.
 */
using VelvaVan.Standard.Models.App.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VelvaVan.Core.Models.Web.Requests
{
    public class UserSettingsRequest
    {
        public UserSettingsRequest(UserSettings userSettings)
        {
            Id = userSettings.SettingsID;
            Settings = new List<Setting>();
            // Adds one Setting per entry, in enumeration order. An empty Settings collection gives
            // an empty list; a null one throws.
            foreach (KeyValueInfo item in userSettings.Settings)
            {
                Setting setting = new Setting
                {
                    key = item.Key.ToString(),
                    value = item.Value
                };
                Settings.Add(setting);
            }
        }

        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("settings")]
        public List<Setting> Settings { get; set; }
    }

    /// <summary>
    /// The key holds item.Key.ToString(), so an enum key becomes its member name. The value is
    /// typed as object and passes through unchanged.
    /// </summary>
    public class Setting
    {
        public string key { get; set; }
        public object value { get; set; }
    }
}
