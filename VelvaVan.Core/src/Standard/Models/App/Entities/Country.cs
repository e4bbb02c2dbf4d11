/*
 * Maps a row of the WorkflowCountries table to a country code, a name and a workflow region type,
 * exposed through ICountry.
 */
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("WorkflowCountries")]
    public class Country : BaseEntity, ICountry
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public enWorkflowRegionType WorkflowRegionType { get; set; }
    }
}
