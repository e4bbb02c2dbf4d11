using System;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces
{
    /// <summary>
    /// The body of a professional-service form step.
    /// </summary>
    public interface IProfessionalServiceRequest
    {
        /// <summary>
        /// The professional service the form is posted to.
        /// </summary>
        Guid RequestId { get; }
    }
}
