/*
 * Keeps a user's preferences as a list of key/value entries and persists them as one JSON string
 * in the mapped SettingsInfo column, while the list itself is NotMapped. Typed properties such as
 * Language or Currency read and write single entries through GetValueFromSettings and
 * SetValueFromSettings. These rebuild the list from SettingsInfo when it is missing and
 * re-serialize it after each change. Assigning Settings also re-serializes, so the list and the
 * string stay in step as long as changes go through these members.
 */
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("UserSettings")]
    public class UserSettings : BaseUserEntity
    {
        private IList<KeyValueInfo> _settings;

        [JsonProperty("id")]
        public Guid SettingsID { get; set; }

        /// <summary>
        /// The setter serializes the new list at once. Items later added to or changed in the list
        /// reach SettingsInfo only on the next UpdateSettingsInfo call.
        /// </summary>
        [JsonProperty("settings")]
        [NotMapped]
        public IList<KeyValueInfo> Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                UpdateSettingsInfo();
            }
        }

        /// <summary>
        /// The stored form, a JSON array of the Settings entries. It is not sent to clients, which
        /// get the list under the settings key instead.
        /// </summary>
        [JsonIgnore]
        public string SettingsInfo { get; set; }

        [JsonIgnore]
        [NotMapped]
        public bool IsTracked
        {
            get
            {
                return this.GetValueFromSettings<bool>(enSettingKey.isTracked);
            }
            set
            {
                this.SetValueFromSettings(enSettingKey.isTracked, value);
            }
        }

        [JsonIgnore]
        [NotMapped]
        public string Currency
        {
            get { return this.GetValueFromSettings<string>(enSettingKey.currency); }
            set
            {
                this.SetValueFromSettings(enSettingKey.currency, value);
            }
        }

        [JsonIgnore]
        [NotMapped]
        public string Language
        {
            get
            {
                return this.GetValueFromSettings<string>(enSettingKey.language);
            }
            set
            {
                this.SetValueFromSettings(enSettingKey.language, value);
            }
        }

        [JsonIgnore]
        [NotMapped]
        public string Units
        {
            get
            {
                return this.GetValueFromSettings<string>(enSettingKey.units);
            }
            set
            {
                this.SetValueFromSettings(enSettingKey.units, value);
            }
        }

        [JsonIgnore]
        [NotMapped]
        public string TimeZone
        {
            get
            {
                return this.GetValueFromSettings<string>(enSettingKey.timezone);
            }
            set
            {
                this.SetValueFromSettings(enSettingKey.timezone, value);
            }
        }

        [JsonIgnore]
        [NotMapped]
        public string CountryCode
        {
            get
            {
                return this.GetValueFromSettings<string>(enSettingKey.countryCode);
            }
            set
            {
                this.SetValueFromSettings(enSettingKey.countryCode, value);
            }
        }

        [JsonIgnore]
        [NotMapped]
        public string WorkflowRegion
        {
            get
            {
                return this.GetValueFromSettings<string>(enSettingKey.workflowRegion);
            }
            set
            {
                this.SetValueFromSettings(enSettingKey.workflowRegion, value);
            }
        }

        /// <summary>
        /// Read-only and derived from WorkflowRegion. "US" or "CA" give JALLALIA and "DE" gives
        /// E3Selector. Null, "de" or any other code gives None, because switch matching on strings
        /// is case-sensitive.
        /// </summary>
        [JsonIgnore]
        [NotMapped]
        public enWorkflowRegionType WorkflowRegionEnum
        {
            get
            {
                switch (WorkflowRegion)
                {
                    case "DE":
                        return enWorkflowRegionType.E3Selector;

                    case "US":
                    case "CA":
                        return enWorkflowRegionType.JALLALIA;

                    default:
                        return enWorkflowRegionType.None;
                }
            }
        }

        /// <summary>
        /// Loads the list first when it is null: from SettingsInfo if that is present, otherwise as
        /// an empty list. Assigning through the Settings setter already rewrites SettingsInfo. For
        /// an existing key, the first match has its value replaced in place; a new key is logged
        /// and appended.
        /// </summary>
        private void SetValueFromSettings<T>(enSettingKey key, T value)
            {
                if (Settings == null)
                {
                    Settings = SettingsInfo != null
                        ? JsonConvert.DeserializeObject<IList<KeyValueInfo>>(SettingsInfo)
                        : new List<KeyValueInfo>();
                }

                if (Settings.Any(x => x.Key == key))
                {
                    Settings.First(x => x.Key == key).Value = value;
                }
                else
                {
                    LogService.Log($"Key:{key} was not found in UserSettings", nameof(SetValueFromSettings));
                    Settings.Add(new KeyValueInfo { Key = key, Value = value });
                    LogService.Log($"Key:{key} was added in UserSettings", nameof(SetValueFromSettings));
                }

                // Needed because changing an item or calling Add on the list does not go through
                // the Settings setter.
                UpdateSettingsInfo();
            }

        private void UpdateSettingsInfo()
        {
            SettingsInfo = JsonConvert.SerializeObject(Settings);
        }

        /// <summary>
        /// Reloads from SettingsInfo when the list is null or empty, so an empty in-memory list is
        /// replaced by the stored one. The first entry with the key is cast to T. A missing key, or
        /// no settings at all, is logged and yields default(T), for example false for IsTracked and
        /// null for Language.
        /// </summary>
        private T GetValueFromSettings<T>(enSettingKey key)
        {
            if ((Settings == null || !Settings.Any()) && SettingsInfo != null)
            {
                Settings = JsonConvert.DeserializeObject<IList<KeyValueInfo>>(SettingsInfo);
            }

            if (Settings != null && Settings.Any(x => x.Key == key))
            {
                return (T)Settings.First(x => x.Key == key).Value;
            }
            else
            {
                LogService.Log($"Key:{key} was not found in UserSettings", nameof(GetValueFromSettings));
                return default(T);
            }
        }
    }
}
