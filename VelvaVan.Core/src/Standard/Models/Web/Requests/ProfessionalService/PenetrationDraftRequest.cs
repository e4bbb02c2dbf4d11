/*
 * Penetration draft payload that also carries the entity's documents.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using System.Collections.Generic;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class PenetrationDraftRequest : PenetrationFormRequest
    {
        public PenetrationDraftRequest(PenetrationEJ penetration) : base(penetration)
        {
            // Runs after the base constructor. The new List copies the entries, and a null source
            // list makes it throw.
            Documents = new List<App.Entities.ProfessionalServices.Document>(penetration.ProfessionalServiceInfo.Documents);
        }
    }
}
