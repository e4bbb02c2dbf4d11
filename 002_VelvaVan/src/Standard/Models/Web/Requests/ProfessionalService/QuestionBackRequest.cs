using VelvaVan.Standard.Constants.Schemas;
using VelvaVan.Standard.Models.Interfaces;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using Newtonsoft.Json;
using static VelvaVan.Standard.Constants.CatalogItems.ApplicationTypes;
using static VelvaVan.Standard.Constants.CatalogItems.Barriers;
using static VelvaVan.Standard.Constants.CatalogItems.Ducts;
using static VelvaVan.Standard.Constants.CatalogItems.Insulation;
using static VelvaVan.Standard.Constants.CatalogItems.MechanicalSupports;
using static VelvaVan.Standard.Constants.CatalogItems.MetallicPipes;
using static VelvaVan.Standard.Constants.CatalogItems.MinAnnularSpaceOpenings;
using static VelvaVan.Standard.Constants.CatalogItems.MovementAmounts;
using static VelvaVan.Standard.Constants.CatalogItems.Openings;
using static VelvaVan.Standard.Constants.CatalogItems.Penetrations;
using static VelvaVan.Standard.Constants.CatalogItems.Sleeves;
using static VelvaVan.Standard.Constants.CatalogItems.Categories;
using static VelvaVan.Standard.Constants.CatalogItems.TRatings;
using static VelvaVan.Standard.Constants.CatalogItems.WRatings;
using static VelvaVan.Standard.Constants.CatalogItems.Yes;
using static VelvaVan.Standard.Constants.CatalogItems.YesNo;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    /// <summary>
    /// Same body as QuestionFormRequest, including its "questions" schema and null documents.
    /// </summary>
    public class QuestionBackRequest : QuestionFormRequest
    {
        public QuestionBackRequest(ProfessionalServiceInfo profService) : base(profService)
        {
        }
    }
}
