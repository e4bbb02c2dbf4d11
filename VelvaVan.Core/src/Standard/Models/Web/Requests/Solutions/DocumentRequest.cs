/*
 * Maps an application Document onto the JSON fields id, name, type, externalId and externalUrl,
 * copying each value once at construction.
 */
using System;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests.Solutions
{
    public class DocumentRequest
    {
        #region Constructors

        public DocumentRequest(App.Entities.Document document)
        {
            ID = document.IdJson;
            Name = document.Name;
            Type = document.Type;
            ExternalID = document.ExternalId;
            ExternalURL = document.ExternalUrl;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Typed object, so the JSON form of id follows the runtime type of document.IdJson rather
        /// than a fixed type.
        /// </summary>
        [JsonProperty("id")]
        public object ID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public App.Enums.enTypicalDocumentType Type { get; set; }

        [JsonProperty("externalId")]
        public string ExternalID { get; set; }

        [JsonProperty("externalUrl")]
        public string ExternalURL { get; set; }

        #endregion Public Properties
    }
}
