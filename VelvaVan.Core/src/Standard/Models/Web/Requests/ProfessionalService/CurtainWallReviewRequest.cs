/*
 * Creates a curtain wall form request that also carries the attached documents, as the draft
 * request does.
 */
using System.Collections.Generic;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;
namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class CurtainWallReviewRequest : CurtainWallFormRequest
    {
        public CurtainWallReviewRequest(CurtainWallEJ curtainWall)
            : base(curtainWall)
        {
            // This runs after the base constructor sets Documents to null and copies the items
            // into a new list; a null source list throws.
            Documents = new List<Document>(curtainWall.ProfessionalServiceInfo.Documents);
        }
    }
}
