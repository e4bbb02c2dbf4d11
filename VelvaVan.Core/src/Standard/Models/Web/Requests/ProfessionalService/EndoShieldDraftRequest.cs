/*
 * Creates an EndoShield form request that also carries the form's attached documents.
 */
using System.Collections.Generic;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class EndoShieldDraftRequest : EndoShieldFormRequest
    {
        public EndoShieldDraftRequest(EndoShieldEJ endoShield)
            : base(endoShield)
        {
            // The documents are copied into a new list after the base constructor has run; a null
            // source list makes the List constructor throw.
            Documents = new List<Document>(endoShield.ProfessionalServiceInfo.Documents);
        }
    }
}
