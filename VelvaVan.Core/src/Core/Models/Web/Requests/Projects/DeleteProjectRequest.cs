using VelvaVan.Standard.Models.App.Entities;
using Pelvilix.Models;

namespace VelvaVan.Core.Models.Web.Requests.Projects
{
    /// <summary>
    /// Request that carries a Project to delete, passed unchanged to its base.
    /// </summary>
    public class DeleteProjectRequest : BaseModelRequest<Project>
    {
        public DeleteProjectRequest(Project model) : base(model)
        { }
    }
}
