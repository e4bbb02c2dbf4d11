/*
 * Builds the "dataContext" payloads for ticket creation. ProfessionalServiceDataContextRequest is
 * the plain context that ProfesionalServiceCreateRequest sets by default, built from
 * ProfessionalServiceInfo plus the current user's email from a globally registered IUserService.
 * When a ticket is duplicated, ProfesionalServiceCreateDuplicateRequest replaces it with one of
 * the duplicate classes, chosen by the form's runtime type. Each duplicate class first runs its
 * form base constructor to copy the form, then adds requestName and parent from the form's
 * ProfessionalServiceInfo.
 */
using VelvaVan.Core.Models.Web.Bases;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pelvilix.Enums;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    /// <summary>
    /// Minimal data context: requester, ticket name and the parent project.
    /// </summary>
    public class ProfessionalServiceDataContextRequest : IProfessionalServiceDataContextRequest
    {
        /// <summary>
        /// The same project id is written twice: ProjectId holds its string form, and Parent wraps
        /// the Guid itself.
        /// </summary>
        public ProfessionalServiceDataContextRequest(ProfessionalServiceInfo professionalService)
        {
            // userService may be null, giving a null Email. CurrentUser is not null-checked, so a
            // service with no current user throws here.
            var userService = DependencyService.Instance.Get<IUserService>(enDependencyFetchTarget.GlobalInstance);
            // Email comes from the signed-in user, not from professionalService, so it can differ
            // from the ticket's RequesterEmail.
            Email = userService?.CurrentUser.Email;
            // The requester label is sent as "contactName", and the ticket name as "requestName".
            ContactName = professionalService.RequesterLabel;
            RequestName = professionalService.TicketName;
            // Precondition: ProjectId must have a value, because the .Value call below throws
            // otherwise.
            ProjectId = professionalService.ProjectId.ToString();

            Parent = new BaseGuidJson(professionalService.ProjectId.Value);
        }

        [JsonProperty("contactName")]
        public string ContactName { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("requestName")]
        public string RequestName { get; set; }
        /// <summary>
        /// Here projectId is a plain string property, so it is serialized as it is, with no
        /// converter.
        /// </summary>
        [JsonProperty("projectId")]
        public string ProjectId { get; set; }

        [JsonProperty("parent")]
        public BaseGuidJson Parent { get; set; }
    }

    /// <summary>
    /// The duplicate contexts below add requestName and parent to the copied form. Each needs
    /// ProfessionalServiceInfo and its ProjectId to be non-null.
    /// </summary>
    public class ProfessionalServiceDuplicateEndoShieldDataContextRequest : EndoShieldFormRequestBase
    {
        public ProfessionalServiceDuplicateEndoShieldDataContextRequest(EndoShieldEJ professionalService)
            : base(professionalService)
        {
            // The ticket name and project come from the nested ProfessionalServiceInfo, not from
            // the form fields the base constructor copied.
            RequestName = professionalService.ProfessionalServiceInfo.TicketName;
            Parent = new BaseGuidJson(professionalService.ProfessionalServiceInfo.ProjectId.Value);
        }

        [JsonProperty("requestName")]
        public string RequestName { get; set; }

        [JsonProperty("parent")]
        public BaseGuidJson Parent { get; set; }
    }

    public class ProfessionalServiceDuplicateCurtainWallDataContextRequest : CurtainWallFormRequestBase
    {
        /// <summary>
        /// Same pattern as the EndoShield context: the base copy runs first, then requestName and
        /// parent are added.
        /// </summary>
        public ProfessionalServiceDuplicateCurtainWallDataContextRequest(CurtainWallEJ professionalService)
            : base(professionalService)
        {
            RequestName = professionalService.ProfessionalServiceInfo.TicketName;
            Parent = new BaseGuidJson(professionalService.ProfessionalServiceInfo.ProjectId.Value);
        }

        [JsonProperty("requestName")]
        public string RequestName { get; set; }
        [JsonProperty("parent")]
        public BaseGuidJson Parent { get; set; }
    }

    public class ProfessionalServiceDuplicateJointDataContextRequest : JointFormRequestBase
    {
        /// <summary>
        /// Same pattern for joints. A JointEJ with no ProjectId throws on .Value, so this duplicate
        /// is never built for such a ticket.
        /// </summary>
        public ProfessionalServiceDuplicateJointDataContextRequest(JointEJ professionalService)
            : base(professionalService)
        {
            RequestName = professionalService.ProfessionalServiceInfo.TicketName;

            Parent = new BaseGuidJson(professionalService.ProfessionalServiceInfo.ProjectId.Value);
        }

        [JsonProperty("requestName")]
        public string RequestName { get; set; }
        [JsonProperty("parent")]
        public BaseGuidJson Parent { get; set; }
    }

    /// <summary>
    /// Penetration form fields plus requestName and parent, for duplicating a ticket.
    /// </summary>
    public class ProfessionalServiceDuplicatePenetrationDataContextRequest : PenetrationFormRequestBase
    {
        /// <summary>
        /// The base constructor runs first and copies the penetration and info properties by name,
        /// then sets Documents to null. A duplicated penetration therefore carries no documents,
        /// and its projectId is sent through the base's ProjectIdJson.
        /// </summary>
        public ProfessionalServiceDuplicatePenetrationDataContextRequest(PenetrationEJ professionalService) 
            : base(professionalService)
        {
            RequestName = professionalService.ProfessionalServiceInfo.TicketName;
            Parent = new BaseGuidJson(professionalService.ProfessionalServiceInfo.ProjectId.Value);
        }

        [JsonProperty("requestName")]
        public string RequestName { get; set; }
        [JsonProperty("parent")]
        public BaseGuidJson Parent { get; set; }
    }

    public class ProfessionalServiceDuplicateSteelProtectionDataContextRequest : SteelProtectionFormRequestBase
    {
        /// <summary>
        /// Same pattern for steel protection: the base builds the form fields, and this constructor
        /// adds only requestName and parent.
        /// </summary>
        public ProfessionalServiceDuplicateSteelProtectionDataContextRequest(SteelProtectionEJ professionalService) 
            : base(professionalService)
        {
            RequestName = professionalService.ProfessionalServiceInfo.TicketName;
            Parent = new BaseGuidJson(professionalService.ProfessionalServiceInfo.ProjectId.Value);
        }

        [JsonProperty("requestName")]
        public string RequestName { get; set; }
        [JsonProperty("parent")]
        public BaseGuidJson Parent { get; set; }
    }
}
