/*
 * Carries a list of Typical entities together with one Solution as a single argument.
 */
using VelvaVan.Standard.Models.App.Entities;
using System.Collections.Generic;

namespace VelvaVan.Standard.Models.App.Arguments
{
    public class AssignSolutionToProjectArgs
    {
        public List<Typical> Typicals { get; set; }
        public Solution SolutionsModel { get; set; }
    }
}
