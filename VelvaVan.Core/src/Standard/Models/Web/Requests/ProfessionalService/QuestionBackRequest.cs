/*
 * Passes service info unchanged to QuestionFormRequest, so it has the same fields, the "questions"
 * schema and null Documents.
 */
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class QuestionBackRequest : QuestionFormRequest
    {
        public QuestionBackRequest(ProfessionalServiceInfo profService) : base(profService)
        {
        }
    }
}
