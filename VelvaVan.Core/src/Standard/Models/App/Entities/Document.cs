/*
 * Maps a typical's document between JSON and the TypicalDocuments table, and accepts payloads that
 * carry the document fields nested under a "document" property. Unknown JSON properties are
 * collected in _additionalData. After deserializing, a nested "document" object fills Type, Name,
 * ExternalId and ExternalUrl. Before serializing, that entry is removed so it is not written back
 * out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("TypicalDocuments")]
    public class Document : DocumentBase
    {
        /// <summary>
        /// Created empty in the constructor, so both serialization callbacks can query it even when
        /// the payload had no extra properties.
        /// </summary>
        [JsonExtensionData]
        private IDictionary<string, JToken> _additionalData;


        [JsonProperty("TypicalId")]
        public int TypicalIdJson { get; set; }

        public int DocumentId { get; set; }

        [JsonIgnore]
        public Guid TypicalID { get; set; }

        [ForeignKey("TypicalID")]
        [JsonIgnore]
        public Typical Typical { get; set; }

        public Document()
        {
            _additionalData = new Dictionary<string, JToken>();
        }

        [OnSerializing]
        void OnSeserializing(StreamingContext context)
        {
            if (_additionalData.ContainsKey("document"))
            {
                _additionalData.Remove("document");
            }
        }

        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            if (_additionalData.ContainsKey("document"))
            {
                // Only the four fields below are copied from the nested object; its IdJson is left
                // out.
                var Obj = JsonConvert.DeserializeObject<DocumentBase>(_additionalData["document"].ToString());
                if (Obj != null)
                {
                    Type = Obj.Type;
                    Name = Obj.Name;
                    ExternalId = Obj.ExternalId;
                    ExternalUrl = Obj.ExternalUrl;
                }
            }
        }
    }
}
