/*
 * Maps a ProfessionalServiceInfo onto the create payload. The ticket name becomes name, the
 * requester label becomes createdBy and the request id becomes id. The project id fills both
 * parentId, as text, and parent, as a BaseGuidJson. The service info itself is wrapped in a
 * ProfessionalServiceDataContextRequest as the data context.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using Newtonsoft.Json;
using System;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class ProfesionalServiceCreateRequest
    {
        public ProfesionalServiceCreateRequest(ProfessionalServiceInfo professionalService)
        {
            Name = professionalService.TicketName;
            CreatedBy = professionalService.RequesterLabel;
            ParentId = professionalService.ProjectId.ToString();
            Type = professionalService.GetProfessionalServiceType();
            Id = professionalService.RequestId.ToString();

            // ProjectId.Value throws when no project id is set, so a project must be assigned
            // before this request is built.
            Parent = new Core.Models.Web.Bases.BaseGuidJson(professionalService.ProjectId.Value);
            DataContext = new ProfessionalServiceDataContextRequest(professionalService);
        }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("createdBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("parentId")]
        public string ParentId { get; set; }

        [JsonProperty("parent")]
        public Core.Models.Web.Bases.BaseGuidJson Parent { get; set; }

        [JsonProperty("dataContext")]
        public object DataContext { get; set; }
    }
}
