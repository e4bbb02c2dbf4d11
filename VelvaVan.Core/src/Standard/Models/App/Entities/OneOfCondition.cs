/*
 * Stores a condition in the Conditions table. Its list of values is kept as a JSON string in
 * ValueColumn and exposed through Value, which converts on every read and every write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("Conditions")]
    public class OneOfCondition : BaseUserEntity
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Each read returns a new list, so changes reach ValueColumn only when a list is assigned
        /// back. An empty or null ValueColumn gives null, and assigning null stores "null", which
        /// also reads back as null. Text that fails to parse is logged and gives an empty list.
        /// </summary>
        [NotMapped]
        [JsonProperty("value")]
        public List<OneOfConditionValue> Value {
            get
            {
                if(String.IsNullOrEmpty(ValueColumn))
                {
                    return null;
                }
                List<OneOfConditionValue> result = new List<OneOfConditionValue>();
                try
                {
                    result = JsonConvert.DeserializeObject<List<OneOfConditionValue>>(ValueColumn);
                }
                catch (System.Exception error)
                {
                    LogService.Log(error, "", nameof(Value));
                }
                    return result;
            }
            set
            {
                ValueColumn = JsonConvert.SerializeObject(value);
            }
        }

        [JsonIgnore]
        public string ValueColumn { get; set; }

        protected override void VerifyBeforeAddProtected()
        {
            base.VerifyBeforeAddProtected();
            Value?.ForEach(x =>
            {
                x.VerifyBeforeAdd();
            });
        }
    }
}
