/*
 * Creates a curtain wall form request that, unlike the plain form request, also carries the form's
 * attached documents.
 */
using System.Collections.Generic;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;
namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class CurtainWallDraftRequest : CurtainWallFormRequest
    {
        public CurtainWallDraftRequest(CurtainWallEJ curtainWall)
            : base(curtainWall)
        {
            // This runs after the base constructor has set Documents to null, and puts back a new
            // list holding the same Document items as ProfessionalServiceInfo.Documents; a null
            // source list makes the List constructor throw.
            Documents = new List<Document>(curtainWall.ProfessionalServiceInfo.Documents);
        }
    }
}
