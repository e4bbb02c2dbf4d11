using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using System.Collections.Generic;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class JointDraftRequest : JointFormRequest
    {
        /// <summary>
        /// Runs after the base sets Documents to null, so drafts carry a copy of the info's
        /// documents. A null Documents list in the info makes the List constructor throw.
        /// </summary>
        public JointDraftRequest(JointEJ joint) : base(joint)
        {
            //documents hanteras ej med EJ class bara som string info listning av filer, hanteras därav som ProfessionalServiceInfo propertie
            Documents = new List<App.Entities.ProfessionalServices.Document>(joint.ProfessionalServiceInfo.Documents);
        }
    }
}
