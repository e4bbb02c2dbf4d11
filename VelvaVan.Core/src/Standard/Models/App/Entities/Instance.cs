/*
 * Links a row in the Instances table to its solution; both the foreign key, which Solution fills
 * in before adding, and the navigation are kept out of JSON.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.Web.Responses;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("Instances")]
    public class Instance : BaseUserEntity
    {
        [JsonIgnore]
        public Guid SolutionId { get; set; }
        
        [ForeignKey("SolutionId")]
        [JsonIgnore]
        public Solution Solution { get; set; }
    }
}
