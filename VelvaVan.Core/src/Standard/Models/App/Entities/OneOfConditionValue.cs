/*
 * Stores a condition value row in the ConditionValues table. Its two integer-list properties are
 * not mapped to the database; each is kept in a JSON text column instead, and the list properties
 * convert to and from that text on every get and set.
 */
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Data.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("ConditionValues")]
    public class OneOfConditionValue : BaseUserEntity
    {
        [JsonProperty("default")]
        public bool Default { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [NotMapped]
        [JsonProperty("optionIds")]

        public List<int> OptionsIds
        {
            get
            {
                // An empty or null column reads as null rather than as an empty list.
                if (string.IsNullOrEmpty(OptionsIdsColumn))
                {
                    return null;
                }
                var res = new List<int>();
                // If the stored text isn't a valid integer list, the error is logged and an empty
                // list is returned. Each read builds a new list, so changing the returned list
                // does not change the column; assign the list back instead.
                try
                {
                    res = JsonConvert.DeserializeObject<List<int>>(OptionsIdsColumn);
                }
                catch (Exception ex)
                {
                    Pelvilix.Services.LogService.Log(ex, string.Empty, nameof(OptionsIds));
                }
                return res;
            }
            set
            {
                // For example, [3, 7] is stored as "[3,7]"; assigning null stores "null", which
                // reads back as null.
                OptionsIdsColumn = JsonConvert.SerializeObject(value);
            }
        }

        [JsonIgnore]
        public string OptionsIdsColumn { get; set; }

        [JsonProperty("result")]
        public int Result { get; set; }

        [NotMapped]
        [JsonProperty("typicalIds")]
        public List<int> TypicalIds
        {
            get
            {
                if (string.IsNullOrEmpty(TypicalIdsColumn))
                {
                    return null;
                }
                var res = new List<int>();
                try
                {
                    res = JsonConvert.DeserializeObject<List<int>>(TypicalIdsColumn);
                }
                catch (Exception ex)
                {
                    Pelvilix.Services.LogService.Log(ex, string.Empty, nameof(TypicalIds));
                }
                return res;
            }
            set
            {
                TypicalIdsColumn = JsonConvert.SerializeObject(value);
            }
        }

        [JsonIgnore]
        public string TypicalIdsColumn { get; set; }
    }
}
