/*
 * Describes a discussion message stored in the Discussions table and exchanged as JSON. Named JSON
 * fields bind to properties, and any unrecognised fields go into an extension dictionary. After
 * deserialisation, the createdDate field is read from that dictionary and parsed into CreatedAt.
 */
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Runtime.Serialization;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("Discussions")]
    public class Comment : BaseUserEntity
    {
        /// <summary>
        /// Newtonsoft places every JSON property with no matching member here, and OnDeserialized
        /// then reads createdDate from it.
        /// </summary>
        [JsonExtensionData]
        private IDictionary<string, JToken> _additionalData;

        [JsonProperty("discussionId")]
        public Guid DiscussionId { get; set; }

        [JsonIgnore]
        [ForeignKey("DiscussionId")]
        public ProfessionalServiceInfo DiscussionInstance { get; set; }

        [JsonProperty("userId")]
        public Guid AuthorID { get; set; }

        [NotMapped]
        [JsonProperty("discussionType")]
        public object DiscussionType { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("userDetails")]
        public string UserDetails { get; set; }

        [JsonIgnore]
        public bool WasRead { get; set; }

        public Comment()
        {
            _additionalData = new Dictionary<string, JToken>();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            try
            {
                // A missing key throws KeyNotFoundException and an unparsable date throws
                // FormatException. Both are logged, and CreatedAt keeps its earlier value.
                var createdDate = (string)_additionalData["createdDate"];
                CreatedAt = Convert.ToDateTime(createdDate, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
            }
        }

        protected override string GetDebuggerDisplayInformation()
        {
            return Text ?? "";
        }
    }
}
