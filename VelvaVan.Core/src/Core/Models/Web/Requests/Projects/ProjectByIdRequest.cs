using VelvaVan.Standard.Models.App.Entities;

namespace VelvaVan.Core.Models.Web.Requests.Projects
{
    /// <summary>
    /// Get-by-id reuses the Project shape unchanged.
    /// </summary>
    public class ProjectByIdRequest : Project
    {
        //Using base Project model since GetById has the same request model
    }
}
