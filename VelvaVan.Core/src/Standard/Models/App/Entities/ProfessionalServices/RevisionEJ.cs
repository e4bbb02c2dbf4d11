/*
 * Revision detail stored in "EjRevisions". It keeps its EJ number as a stored column, unlike the
 * base's unmapped EJNumber, and reports the revision label instead of the plain EJ label.
 */
using VelvaVan.Standard.Models.App.EJ;
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;


namespace VelvaVan.Standard.Models.App.Entities.ProfessionalServices
{
    [Table("EjRevisions")]
    public class RevisionEJ : ProfessionalServiceBase
    {
        [JsonProperty("ejNumber")]
        public string EjNumber { get; set; }

        public override string GetProfessionalServiceTypeTranslation()
        {
            return _translateExtensionService.Translate("services.tickets.ej_revision", false, false);
        }
    }
}
