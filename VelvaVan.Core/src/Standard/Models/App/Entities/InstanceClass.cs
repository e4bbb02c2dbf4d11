/*
 * Describes one instance class, read from lowercase JSON keys and stored in InstanceClasses, which
 * belongs to a typical and may carry a Validation. Before adding, it points its Validation back at
 * itself and verifies it. When cloned, the copy gets a Validation of its own.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("InstanceClasses")]
    public class InstanceClass : BaseUserEntity
    {
        [JsonProperty("id")]
        public int IdJson { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("tier")]
        public int Tier { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("unit")]
        public string Unit { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("order")]
        public int Order { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("default")]
        public string Default { get; set; }

        [JsonProperty("maskedvalue")]
        public string MaskedValue { get; set; }

        #region DataBase relations

        public Guid TypicalId { get; set; }

        [ForeignKey("TypicalId")]
        [JsonIgnore]
        public Typical Typical { get; set; }

        [JsonProperty("validation")]
        public Validation Validation { get; set; }

        #endregion

        #region Implementation
        /// <summary>
        /// The Validation's foreign key is copied from ID only after the base step has run; with no
        /// Validation, only the base step happens.
        /// </summary>
        protected override void VerifyBeforeAddProtected()
        {
            base.VerifyBeforeAddProtected();
            if (Validation != null)
            {
                Validation.InstanceClassesId = ID;
                Validation.VerifyBeforeAdd();
            }
        }

        /// <summary>
        /// Expects cloned to be an InstanceClass. Any Validation it holds is replaced by a clone,
        /// so the copy keeps a Validation of its own, and then the base finishes the copy.
        /// </summary>
        protected override object CloneProtected(object cloned)
        {
            var entity = cloned as InstanceClass;

            if (entity.Validation != null)
            {
                entity.Validation = (Validation)entity.Validation.Clone();
            }

            return base.CloneProtected(entity);
        }

        #endregion     
    }
}
