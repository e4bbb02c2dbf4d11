/*
 * Declares an empty request type with only a parameterless constructor; it has no fields to set or
 * serialize.
 */
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class DeleteDocumentRequest
    {
        public DeleteDocumentRequest()
        {
        }
    }
}
