/*
 * Represents a question-type professional service stored in Questions; its type label is the
 * translation of the "services.tickets.questions" key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("Questions")]
    public class Question : ProfessionalServiceBase
    {
        public override string GetProfessionalServiceTypeTranslation()
        {
            return _translateExtensionService.Translate("services.tickets.questions", false, false);
        }
    }
}
