/*
 * Forwards a sequence of GUIDs unchanged to the BasePostAllIds constructor and adds nothing else.
 */
using System;
using System.Collections.Generic;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class PostAllProfessionalServicesIds : BasePostAllIds
    {
        public PostAllProfessionalServicesIds(IEnumerable<Guid> solutionIDs) : base(solutionIDs) { }
    }
}
