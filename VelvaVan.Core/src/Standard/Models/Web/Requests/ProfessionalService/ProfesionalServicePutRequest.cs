/*
 * Plain update payload of six strings with camelCase JSON names, among them serialId and state.
 * The constructor sets nothing, so every field a caller leaves unset stays null.
 */
using Newtonsoft.Json;
using System;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class ProfesionalServicePutRequest
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("createdBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("serialId")]
        public string SerialId { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        public ProfesionalServicePutRequest()
        {

        }
    }
}
