/*
 * Adds a "__schema" field to the shared curtain wall fields. The copying constructor fills every
 * field from a CurtainWallEJ and sets the schema, while the empty constructor leaves everything
 * unset.
 */
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;
namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class CurtainWallFormRequest : CurtainWallFormRequestBase
    {
        [JsonProperty(PropertyName = "__schema")]
        public string Schema { get; set; }

        public CurtainWallFormRequest()
        {

        }

        public CurtainWallFormRequest(CurtainWallEJ curtainWall)
            : base(curtainWall)
        {
            // This is set after the base reflection copy, so it overrides any Schema value copied
            // from a source property of the same name.
            Schema = "ej";
        }
    }
}
