/*
 * Creates a curtain wall form request exactly as CurtainWallFormRequest does and adds nothing, so
 * its documents stay null, as the base constructor leaves them.
 */
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;
namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class CurtainWallBackRequest : CurtainWallFormRequest
    {
        public CurtainWallBackRequest(CurtainWallEJ curtainWall)
            : base(curtainWall)
        {
        }
    }
}
