using VelvaVan.Standard.Constants.Schemas;
using VelvaVan.Standard.Models.Interfaces;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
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
    /// Penetration form body, tagged with the "ej" schema.
    /// </summary>
    public class PenetrationFormRequest : PenetrationFormRequestBase
    {
        [JsonProperty("__schema")]
        public string Schema { get; set; }

        public PenetrationFormRequest()
        {
        }

        /// <summary>
        /// Schema is set only by this constructor. The parameterless one leaves it null, as
        /// deserialization does when the field is absent.
        /// </summary>
        public PenetrationFormRequest(PenetrationEJ penetration) : base(penetration)
        {
            Schema = "ej";
        }
    }
}
