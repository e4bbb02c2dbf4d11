// Stand-in for the app's web backend: the hierarchy that holds the user's entities under their projects
// (levels, solutions, professional-service tickets and a ticket's documents), each a node with its
// entity type and its parent's id; the all-zero id is the root above them all. The other route groups
// place and remove their entities here; the route answers a node's children in the shape of the app's
// HierarchyEntity lists: the direct children with theirs nested, or every descendant
// (flatSelection=true), of one entity type if the query names one. Left and right number the
// entity's tree (the project's) depth first, and treeId names that tree.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public class HierarchyNode
    {
        public Guid Id { get; set; }

        /// <summary>
        /// A project's id, another node's id, or the root (the all-zero id).
        /// </summary>
        public Guid ParentId { get; set; }

        /// <summary>
        /// The backend's entity names: level, solution, profservice, document.
        /// </summary>
        public string EntityType { get; set; }

        public string EntityName { get; set; }

        public bool Archived { get; set; }
    }

    public static class Hierarchy
    {
        #region Methods

        public static void Map(WebApplication app)
        {
            var gateway = app.MapGroup(Users.csGateway).AddEndpointFilter(Server.RequireToken);
            gateway.MapGet("/Hierarchy/{id:guid}/children", Children);
        }

        public static HierarchyNode Find(Guid id)
        {
            return Server.State.Hierarchy.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Puts the entity under the parent, or moves and renames it there with its children.
        /// </summary>
        public static void Place(Guid id, Guid parentId, string entityType, string entityName)
        {
            var node = Find(id);
            if (node == null)
            {
                node = new HierarchyNode { Id = id };
                Server.State.Hierarchy.Add(node);
            }

            node.ParentId = parentId;
            node.EntityType = entityType;
            node.EntityName = entityName;
        }

        /// <summary>
        /// Takes the entity out with everything under it.
        /// </summary>
        public static void Remove(Guid id)
        {
            foreach (var child in ChildrenOf(id).ToList())
                Remove(child.Id);

            Server.State.Hierarchy.RemoveAll(x => x.Id == id);
        }

        private static IEnumerable<HierarchyNode> ChildrenOf(Guid id)
        {
            return Server.State.Hierarchy.Where(x => x.ParentId == id);
        }

        private static IEnumerable<HierarchyNode> Descendants(Guid id)
        {
            return ChildrenOf(id).SelectMany(x => new[] { x }.Concat(Descendants(x.Id)));
        }

        /// <summary>
        /// A flat selection under the root is every entity of the user, in a project or not.
        /// </summary>
        private static IResult Children(Guid id, bool? flatSelection, string type)
        {
            var flat = flatSelection == true;
            var nodes = flat ? (id == Guid.Empty ? Server.State.Hierarchy : Descendants(id)) : ChildrenOf(id);

            return Server.Json(nodes.Where(x => type == null || string.Equals(x.EntityType, type, StringComparison.OrdinalIgnoreCase))
                                    .Select(x => Entity(x, TreeNumbers(TreeId(x)), !flat))
                                    .ToList());
        }

        private static object Entity(HierarchyNode node, Dictionary<Guid, (int left, int right)> numbers, bool isNested)
        {
            return new
            {
                id = node.Id,
                left = numbers[node.Id].left,
                right = numbers[node.Id].right,
                treeId = TreeId(node),
                entityType = node.EntityType,
                entityName = node.EntityName,
                archived = node.Archived,
                children = isNested ? ChildrenOf(node.Id).Select(x => Entity(x, numbers, true)).ToList() : new List<object>(),
            };
        }

        /// <summary>
        /// The id the entity's tree hangs from: its project, or the root for an entity in no project.
        /// </summary>
        private static Guid TreeId(HierarchyNode node)
        {
            var id = node.ParentId;
            for (var parent = Find(id); parent != null && parent.ParentId != Guid.Empty; parent = Find(id))
                id = parent.ParentId;

            return id;
        }

        /// <summary>
        /// Nested-set numbers of the tree: the tree's own id takes 1, each entity its left on the way
        /// down and its right on the way back.
        /// </summary>
        private static Dictionary<Guid, (int left, int right)> TreeNumbers(Guid treeId)
        {
            var numbers = new Dictionary<Guid, (int left, int right)>();
            var next = 1;

            void Number(Guid id)
            {
                var left = next++;
                foreach (var child in ChildrenOf(id).ToList())
                    Number(child.Id);

                numbers[id] = (left, next++);
            }

            Number(treeId);
            return numbers;
        }

        #endregion
    }
}
