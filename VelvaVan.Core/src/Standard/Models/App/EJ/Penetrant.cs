/*
 * Describes one penetrant by its type plus an additional type and description, each a free string.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.EJ
{
    public class Penetrant
    {
        public string PenetrantType { get; set; }
        public string AdditionalPenetrantType { get; set; }
        public string AdditionalPenetrantDescription { get; set; }
    }
}
