/*
 * Holds the fields that documents share, and is also the shape into which Document parses its
 * nested "document" JSON object.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Entities
{
    public class DocumentBase : BaseUserEntity
    {
        [JsonProperty("Id")]
        public int IdJson { get; set; }

        public string Name { get; set; }

        public enTypicalDocumentType Type { get; set; }

        public string ExternalId { get; set; }

        public string ExternalUrl { get; set; }
    }
}
