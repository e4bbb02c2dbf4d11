/*
 * Builds a review request by passing a PenetrationEJ unchanged to the PenetrationDraftRequest
 * constructor, adding no fields of its own.
 */
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class PenetrationReviewRequest : PenetrationDraftRequest
    {
        public PenetrationReviewRequest(PenetrationEJ penetration) : base(penetration) { }

    }
}
