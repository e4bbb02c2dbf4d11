namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces
{
    /// <summary>
    /// The body that sets a professional service's data context.
    /// </summary>
    public interface IProfessionalServiceDataContextRequest
    {
    }
}
