/*
 * Builds a create request whose name, creator, ids and parent come from professionalService's
 * info. It then replaces the base DataContext with a duplicate-specific one, chosen by the runtime
 * type of duplicate.ProfessionalServiceBaseObject. When that object is none of the five listed
 * types, the generic data context built by the base constructor is kept.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class ProfesionalServiceCreateDuplicateRequest : ProfesionalServiceCreateRequest
    {
        public ProfesionalServiceCreateDuplicateRequest(ProfessionalServiceBase professionalService, ProfessionalServiceInfo duplicate)
            : base(professionalService.ProfessionalServiceInfo)
        {
            //Catch All the Types
            if (duplicate.ProfessionalServiceBaseObject is PenetrationEJ penetration)
            {
                // Each check is a separate if rather than an else-if, so should an object match
                // more than one type, the last matching assignment wins.
                DataContext = new ProfessionalServiceDuplicatePenetrationDataContextRequest(penetration);
            }
            if (duplicate.ProfessionalServiceBaseObject is JointEJ joint)
            {
                DataContext = new ProfessionalServiceDuplicateJointDataContextRequest(joint);
            }
            if (duplicate.ProfessionalServiceBaseObject is CurtainWallEJ curtainWall)
            {
                DataContext = new ProfessionalServiceDuplicateCurtainWallDataContextRequest(curtainWall);
            }
            if (duplicate.ProfessionalServiceBaseObject is EndoShieldEJ endoShield)
            {
                DataContext = new ProfessionalServiceDuplicateEndoShieldDataContextRequest(endoShield);
            }
            if (duplicate.ProfessionalServiceBaseObject is SteelProtectionEJ steelProtection)
            {
                DataContext = new ProfessionalServiceDuplicateSteelProtectionDataContextRequest(steelProtection);
            }
        }
    }
}
