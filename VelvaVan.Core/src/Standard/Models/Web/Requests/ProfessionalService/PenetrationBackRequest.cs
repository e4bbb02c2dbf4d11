/*
 * Penetration payload that adds nothing to PenetrationFormRequest and passes the entity straight
 * through.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class PenetrationBackRequest : PenetrationFormRequest
    {
        public PenetrationBackRequest(PenetrationEJ penetration) : base(penetration)
        {
        }
    }
}
