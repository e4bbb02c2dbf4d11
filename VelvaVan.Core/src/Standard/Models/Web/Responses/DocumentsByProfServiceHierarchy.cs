/*
 * Adds no members, so it reads and writes exactly like HierarchyEntity.
 */
namespace VelvaVan.Standard.Models.Web.Responses
{
    public class DocumentsByProfServiceHierarchy : HierarchyEntity
    {
    }
}
