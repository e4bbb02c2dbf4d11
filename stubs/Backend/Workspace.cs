// Stand-in for the app's web backend: the gateway's project data, in memory, loaded from data/projects.json
// (the stand-in user's projects, the hierarchy of levels and solutions in them, saved solutions) and
// data/directory.json (the other people the user lookups find).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Web.Bases;
using VelvaVan.Standard.Models.Web.Responses;

namespace Backend
{
    public class Workspace
    {
        #region Properties

        public List<StoredProject> Projects { get; set; }

        /// <summary>
        /// Every level, solution and professional service under a project (its tree) or, with the
        /// all-zero tree id, under the user's root (unassigned).
        /// </summary>
        public List<HierarchyNode> Hierarchy { get; set; }

        public List<SolutionResponse<SolutionTypicalsResponse>> Solutions { get; set; }

        public List<DirectoryPerson> People { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The seed's projects and solutions belong to the user unless they name their creator; a
        /// seeded solution holds the typical of the catalogue it names.
        /// </summary>
        public static Workspace Load(string folder, Selector selector, StandInUser user)
        {
            var seed = JsonConvert.DeserializeAnonymousType(File.ReadAllText(Path.Combine(folder, "projects.json")), new
            {
                Projects = new List<StoredProject>(),
                Hierarchy = new List<HierarchyNode>(),
                Solutions = new List<SeedSolution>(),
            });

            seed.Projects.ForEach(x => x.CreatedBy ??= user.Id);

            return new Workspace
            {
                Projects = seed.Projects,
                Hierarchy = seed.Hierarchy,
                Solutions = seed.Solutions.Select(x =>
                {
                    var typical = selector.AllTypicals().First(t => t.IdJson == x.Typical);
                    var solution = NewSolution(x.Id, typical.Name.ToUpperInvariant(), new List<Guid> { Guid.NewGuid() }, user, x.CreatedOn);
                    solution.Typicals = new List<SolutionTypicalsResponse> { new SolutionTypicalsResponse { Name = solution.Name, Details = typical } };
                    return solution;
                }).ToList(),
                People = JsonConvert.DeserializeObject<List<DirectoryPerson>>(File.ReadAllText(Path.Combine(folder, "directory.json"))),
            };
        }

        /// <summary>
        /// A firestop solution of the user, with no typical yet.
        /// </summary>
        public static SolutionResponse<SolutionTypicalsResponse> NewSolution(Guid id, string name, IList<Guid> instanceIds, StandInUser user, DateTime createdOn)
        {
            return new SolutionResponse<SolutionTypicalsResponse>
            {
                ID = id,
                IdJson = id,
                Name = name,
                Type = enSolutionType.firestop,
                InstanceIDs = instanceIds,
                InstanceCount = instanceIds.Count.ToString(),
                State = "planned",
                CustomerId = user.Subscription.CustomerID,
                CreatedBy = user.Id,
                ModifiedBy = user.Id,
                CreatedAt = createdOn,
                ModifiedAt = createdOn,
                Typicals = new List<SolutionTypicalsResponse>(),
                permissions = new BasePermission { Reading = true, Editing = true, Deleting = true, Sharing = true },
            };
        }

        /// <summary>
        /// The tree an id stands in: the all-zero root, a project, or the tree of a level or other
        /// entry; null for none of them.
        /// </summary>
        public Guid? TreeOf(Guid id)
        {
            if (id == Guid.Empty || Projects.Any(x => x.ID == id))
                return id;

            return Hierarchy.FirstOrDefault(x => x.Id == id)?.TreeId;
        }

        public IEnumerable<HierarchyNode> Children(Guid parentId)
        {
            return Hierarchy.Where(x => x.ParentId == parentId);
        }

        public IEnumerable<HierarchyNode> Descendants(Guid parentId)
        {
            return Children(parentId).SelectMany(x => Descendants(x.Id).Prepend(x));
        }

        /// <summary>
        /// Numbers the entries of a tree depth first (left on the way down, right on the way up), the
        /// tree's root being 1.
        /// </summary>
        public void Number(Guid treeId)
        {
            var counter = 1;
            void Walk(Guid parentId)
            {
                foreach (var node in Children(parentId))
                {
                    node.Left = ++counter;
                    Walk(node.Id);
                    node.Right = ++counter;
                }
            }

            Walk(treeId);
        }

        #endregion
    }

    /// <summary>
    /// A project as the gateway keeps it: the app's Project, with the permissions and contact person
    /// that Project only takes in.
    /// </summary>
    public class StoredProject : Project
    {
        [JsonProperty("permissions")]
        public new Permissions Permissions { get; set; }

        [JsonProperty("contactPerson")]
        public new Person Person { get; set; }
    }

    public class HierarchyNode : HierarchyEntity
    {
        /// <summary>
        /// The project, level or (all-zero) root the entry is in.
        /// </summary>
        [JsonProperty("parentId")]
        public Guid ParentId { get; set; }
    }

    public class SeedSolution
    {
        public Guid Id { get; set; }

        /// <summary>
        /// The Id of the catalogue's typical the solution holds.
        /// </summary>
        public string Typical { get; set; }

        public DateTime CreatedOn { get; set; }
    }

    /// <summary>
    /// Someone the user lookups find: a contact of a customer account (CCMS) and, when registered, a
    /// user of the app's sign-in (IDM).
    /// </summary>
    public class DirectoryPerson
    {
        public string Email { get; set; }

        public Guid UserId { get; set; }

        public string Uid { get; set; }

        public string MarketOrigin { get; set; }

        public bool Registered { get; set; }

        public string Title { get; set; }

        public string Language { get; set; }

        public string Phone { get; set; }

        public AuthorizationEntryList Account { get; set; }
    }
}
