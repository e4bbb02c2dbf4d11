/*
 * Bundles the inputs for creating or acting on a professional service: the requested action, the
 * service type, the owning project and optional existing service info. The constructor sets all
 * four. IsCreateFromProfessionalServiceTab starts as true and changes only through its setter.
 */
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Enums;

namespace VelvaVan.Core.Models.App.Arguments
{
    public class CreateProfessionalServiceArgs
    {
        public enProfessionalServicesType ProfessionalServiceType { get; set; }
        public Project Project { get; set; }
        public ProfessionalServiceInfo ProfessionalServiceInfo { get; set; }
        public enAction ActionState { get; set; }
        public bool IsCreateFromProfessionalServiceTab { get; set; } = true;

        /// <summary>
        /// When professionalServiceInfo is omitted, it takes its type's default value.
        /// </summary>
        public CreateProfessionalServiceArgs(enAction action, enProfessionalServicesType professionalServicesType, Project project, ProfessionalServiceInfo professionalServiceInfo = default)
        {
            ActionState = action;
            ProfessionalServiceType = professionalServicesType;
            Project = project;
            ProfessionalServiceInfo = professionalServiceInfo;
        }
    }
}
