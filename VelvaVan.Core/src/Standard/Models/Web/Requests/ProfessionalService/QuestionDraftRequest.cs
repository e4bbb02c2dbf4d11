/*
 * Question request that keeps the service's documents.
 */
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class QuestionDraftRequest : QuestionFormRequest
    {
        public QuestionDraftRequest(ProfessionalServiceInfo profService) : base(profService) 
        {
            // Runs after the base constructor nulls Documents and copies the list. A null
            // profService.Documents makes the List constructor throw.
            Documents = new List<Document>(profService.Documents);
        }
    }
}
