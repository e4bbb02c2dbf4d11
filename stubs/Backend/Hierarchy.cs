// Stand-in for the app's web backend: the entries of the hierarchy (Workspace.Hierarchy) that the
// professional-service and document routes place, move and remove: a ticket under its project, a
// document under its ticket. The children route itself is in Projects.cs.
using System;
using System.Linq;
using VelvaVan.Standard.Models.App.Enums;

namespace Backend
{
    public static class Hierarchy
    {
        #region Methods

        public static HierarchyNode Find(Guid id)
        {
            return Server.State.Workspace.Hierarchy.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Puts the entity under the parent, or moves and renames it there with its children.
        /// </summary>
        public static void Place(Guid id, Guid parentId, string entityType, string entityName)
        {
            var workspace = Server.State.Workspace;
            var node = Find(id);
            if (node == null)
            {
                node = new HierarchyNode { Id = id };
                workspace.Hierarchy.Add(node);
            }

            node.ParentId = parentId;
            node.TreeId = workspace.TreeOf(parentId) ?? parentId;
            node.EntityType = Enum.Parse<enEntityType>(entityType, true);
            node.EntityName = entityName;
            workspace.Descendants(id).ToList().ForEach(x => x.TreeId = node.TreeId);
        }

        /// <summary>
        /// Takes the entity out with everything under it.
        /// </summary>
        public static void Remove(Guid id)
        {
            var workspace = Server.State.Workspace;
            var ids = workspace.Descendants(id).Select(x => x.Id).Append(id).ToList();
            workspace.Hierarchy.RemoveAll(x => ids.Contains(x.Id));
        }

        #endregion
    }
}
