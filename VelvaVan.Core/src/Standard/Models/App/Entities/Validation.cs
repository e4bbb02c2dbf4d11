/*
 * Holds the limits and flags for one InstanceClass value, stored in Validations. Nullable members
 * leave a rule unset rather than false or zero, and Params is not mapped, so it travels only in
 * JSON. InstanceClassesId is filled by InstanceClass before adding.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("Validations")]
    public class Validation : BaseUserEntity
    {
        [JsonProperty("max")]
        public int? Max { get; set; }

        [JsonProperty("min")]
        public int? Min { get; set; }

        [NotMapped]
        [JsonProperty("params")]
        public object Params { get; set; }

        [JsonProperty("readonly")]
        public bool? Readonly { get; set; }

        [JsonProperty("required")]
        public bool? Required { get; set; }

        #region DataBase relations
        [JsonIgnore]
        public Guid InstanceClassesId { get; set; }

        [JsonIgnore]
        [ForeignKey("InstanceClassesId")]
        public InstanceClass InstanceClasses { get; set; }
        #endregion
    }
}
