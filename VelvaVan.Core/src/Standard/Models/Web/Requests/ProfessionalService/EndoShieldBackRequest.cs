/*
 * Creates an EndoShield form request exactly as EndoShieldFormRequest does and adds nothing beyond
 * that constructor.
 */
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class EndoShieldBackRequest : EndoShieldFormRequest
    {
        public EndoShieldBackRequest(EndoShieldEJ endoShield)
            : base(endoShield)
        {
        }
    }
}
