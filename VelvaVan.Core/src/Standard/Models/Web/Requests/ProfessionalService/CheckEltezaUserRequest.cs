/*
 * Declares an empty request type with only a parameterless constructor, so an instance carries no
 * data of its own to set or serialize.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using VelvaVan.Data.Models.Web.Responses;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class CheckEltezaUserRequest
    {
        public CheckEltezaUserRequest()
        {
        }
    }
}
