/*
 * EndoShield review payload that only reuses the EndoShieldDraftRequest constructor and adds no
 * fields.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class EndoShieldReviewRequest : EndoShieldDraftRequest
    {
        public EndoShieldReviewRequest(EndoShieldEJ endoShield) : base(endoShield)
        {
        }
    }
}
