namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces
{
    /// <summary>
    /// The body of a professional-service form step.
    /// </summary>
    public interface IProfessionalServiceRequest
    {
    }
}
