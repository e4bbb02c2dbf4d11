// Stand-in for the app's web backend: the gateway's project routes (projects, the hierarchy of levels,
// solutions and professional services in them, solutions and their typicals), in the shapes of the app's
// own request and response classes. Every project and solution belongs to the one stand-in user.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Web.Bases;
using VelvaVan.Standard.Models.Web.Requests;
using VelvaVan.Standard.Models.Web.Responses;

namespace Backend
{
    public static class Projects
    {
        #region Methods

        public static void Map(WebApplication app)
        {
            var gateway = app.MapGroup(Users.csGateway).AddEndpointFilter(Server.RequireToken);
            gateway.MapGet("/projects", GetProjects);
            gateway.MapGet("/projects/{id:guid}", GetProject);
            gateway.MapPost("/projects", CreateProject);
            gateway.MapDelete("/projects/{id:guid}", DeleteProject);

            gateway.MapGet("/Hierarchy/{id:guid}/children", Children);
            gateway.MapPut("/Hierarchy/{parentId:guid}", PutInHierarchy);

            gateway.MapPost("/solutions", CreateSolution);
            gateway.MapPost("/typical", AddTypicals);
            gateway.MapDelete("/solutions/{id:guid}", DeleteSolution);
            gateway.MapPost("/solutions/query/all", QuerySolutions);
        }

        /// <summary>
        /// ?archived=false|true narrows, filter=own|shared keeps the user's or the others' projects
        /// (all by default), sort=field- or field+ orders by name, createdOn or lastModifiedOn.
        /// </summary>
        private static IResult GetProjects(HttpRequest request)
        {
            var user = Server.State.User;
            IEnumerable<StoredProject> projects = Server.State.Workspace.Projects;

            if (bool.TryParse(request.Query["archived"], out var archived))
                projects = projects.Where(x => x.Archived == archived);

            projects = (string)request.Query["filter"] switch
            {
                "own" => projects.Where(x => x.CreatedBy == user.Id),
                "shared" => projects.Where(x => x.CreatedBy != user.Id),
                _ => projects,
            };

            string sort = request.Query["sort"];
            if (!string.IsNullOrEmpty(sort))
            {
                Func<StoredProject, object> key = sort.TrimEnd('-', '+') switch
                {
                    "name" => x => x.Name,
                    "createdOn" => x => x.CreatedAt,
                    _ => x => x.ModifiedAt,
                };
                projects = sort.EndsWith("-") ? projects.OrderByDescending(key) : projects.OrderBy(key);
            }

            var list = projects.ToList();
            return Server.Json(new WebDataItems<StoredProject> { Data = list, Pagination = new Pagination { Limit = list.Count, Total = list.Count } });
        }

        private static IResult GetProject(Guid id)
        {
            var project = Server.State.Workspace.Projects.FirstOrDefault(x => x.ID == id);

            return project == null ? Results.NotFound() : Server.Json(project);
        }

        /// <summary>
        /// Stores the app's ProjectRequest as a project of the user with every permission; 400 without
        /// an id or name, 409 for an id in use. Answers the project.
        /// </summary>
        private static async Task<IResult> CreateProject(HttpRequest request)
        {
            var asked = await Server.Read<JObject>(request);
            var workspace = Server.State.Workspace;
            var user = Server.State.User;

            if (!Guid.TryParse((string)asked["id"], out var id) || id == Guid.Empty || string.IsNullOrWhiteSpace((string)asked["name"]))
                return Results.BadRequest("A project needs an id and a name.");

            if (workspace.Projects.Any(x => x.ID == id))
                return Results.Conflict();

            // The request sends a missing parent as the text "null".
            var parent = (string)asked["parentId"];
            asked.Remove("parentId");
            var project = asked.ToObject<StoredProject>();
            project.ParentId = Guid.TryParse(parent, out var parentId) ? parentId : null;
            project.CustomerId = user.Subscription.CustomerID;
            project.CreatedBy = project.ModifiedBy = user.Id;
            project.CreatedAt = project.ModifiedAt = DateTime.UtcNow;
            project.Permissions = new Permissions { Reading = true, Editing = true, Sharing = true, Deleting = true };
            workspace.Projects.Add(project);

            return Server.Json(project);
        }

        /// <summary>
        /// Removes the project with everything in its tree.
        /// </summary>
        private static IResult DeleteProject(Guid id)
        {
            var workspace = Server.State.Workspace;
            if (workspace.Projects.RemoveAll(x => x.ID == id) == 0)
                return Results.NotFound();

            var entries = workspace.Hierarchy.Where(x => x.TreeId == id).Select(x => x.Id).ToList();
            workspace.Hierarchy.RemoveAll(x => x.TreeId == id);
            workspace.Solutions.RemoveAll(x => entries.Contains(x.IdJson));

            return Results.NoContent();
        }

        /// <summary>
        /// Under a project, a level or the all-zero root: the entries right below, each with its own
        /// (children); with ?type=level|solution|profservice or flatSelection=true, every entry below
        /// at any depth, of that type, in one list.
        /// </summary>
        private static IResult Children(Guid id, HttpRequest request)
        {
            var workspace = Server.State.Workspace;
            var treeId = workspace.TreeOf(id);
            if (treeId == null)
                return Results.NotFound();

            string type = request.Query["type"];
            var entityType = default(enEntityType);
            if (type != null && !Enum.TryParse(type, true, out entityType))
                return Results.BadRequest("Unknown type.");

            // Under the root a flat selection is every entry in no project, as the app reads it.
            var flat = workspace.Descendants(id).ToList();
            flat.Select(x => x.TreeId).Append(treeId.Value).Distinct().ToList().ForEach(workspace.Number);

            if (type != null || request.Query["flatSelection"] == "true")
                return Server.Json(flat.Where(x => type == null || x.EntityType == entityType).ToList());

            ProjectHierarchyResponse Entry(HierarchyNode node) => new ProjectHierarchyResponse
            {
                Id = node.Id,
                Left = node.Left,
                Right = node.Right,
                TreeId = node.TreeId,
                EntityType = node.EntityType,
                EntityName = node.EntityName,
                IsArchived = node.IsArchived,
                Children = workspace.Children(node.Id).Select(Entry).ToList(),
            };

            return Server.Json(workspace.Children(id).Select(Entry).ToList());
        }

        /// <summary>
        /// Puts the entry of the app's ProjectSolutionRequest (a solution, or a level or professional
        /// service with what is under it) under the project, level or root, taking it from where it
        /// was; 404 for an unknown parent or solution.
        /// </summary>
        private static async Task<IResult> PutInHierarchy(Guid parentId, HttpRequest request)
        {
            var workspace = Server.State.Workspace;
            var asked = await Server.Read<ProjectSolutionRequest>(request);
            var treeId = workspace.TreeOf(parentId);

            if (treeId == null || !Guid.TryParse(asked.id, out var id) || !Enum.TryParse<enEntityType>(asked.entityType, true, out var entityType))
                return Results.NotFound();

            if (entityType == enEntityType.Solution && !workspace.Solutions.Any(x => x.IdJson == id))
                return Results.NotFound();

            var node = workspace.Hierarchy.FirstOrDefault(x => x.Id == id);
            if (node == null)
                workspace.Hierarchy.Add(node = new HierarchyNode { Id = id });

            workspace.Descendants(id).Append(node).ToList().ForEach(x => x.TreeId = treeId.Value);
            node.ParentId = parentId;
            node.EntityType = entityType;
            node.EntityName = asked.entityName;

            return Server.Json(asked);
        }

        /// <summary>
        /// Stores the app's UnAssignedSolutionRequest as a solution of the user, under its parent or the
        /// root; its typicals come with AddTypicals. Answers the solution's id.
        /// </summary>
        private static async Task<IResult> CreateSolution(HttpRequest request)
        {
            var workspace = Server.State.Workspace;
            var asked = await Server.Read<JObject>(request);

            if (!Guid.TryParse((string)asked["id"], out var id) || id == Guid.Empty)
                return Results.BadRequest("A solution needs an id.");

            if (workspace.Solutions.Any(x => x.IdJson == id))
                return Results.Conflict();

            var parentId = Guid.TryParse((string)asked["parentId"], out var parent) ? parent : Guid.Empty;
            var treeId = workspace.TreeOf(parentId);
            if (treeId == null)
                return Results.NotFound();

            var solution = Workspace.NewSolution(id, (string)asked["name"], asked["instanceIds"]?.ToObject<List<Guid>>() ?? new List<Guid>(), Server.State.User, DateTime.UtcNow);
            solution.Description = (string)asked["description"];
            solution.State = (string)asked["state"] ?? solution.State;
            workspace.Solutions.Add(solution);
            workspace.Hierarchy.Add(new HierarchyNode { Id = id, TreeId = treeId.Value, ParentId = parentId, EntityType = enEntityType.Solution, EntityName = solution.Name });

            return Server.Json(id.ToString());
        }

        /// <summary>
        /// Adds each typical of the app's PostSolutionTypicalsRequest list to its solution (404 for an
        /// unknown one). The details are the catalogue's typical of that ExternalId, with what was sent
        /// in place of its own (parameters, formula, selected product...).
        /// </summary>
        private static async Task<IResult> AddTypicals(HttpRequest request)
        {
            var workspace = Server.State.Workspace;
            var asked = await Server.Read<JArray>(request);
            var solutions = asked.Select(x => workspace.Solutions.FirstOrDefault(s => Guid.TryParse((string)x["solutionId"], out var id) && s.IdJson == id)).ToList();

            if (solutions.Any(x => x == null))
                return Results.NotFound();

            for (var i = 0; i < asked.Count; i++)
            {
                var details = asked[i]["details"] as JObject ?? new JObject();
                var typical = Server.State.Selector.AllTypicals().FirstOrDefault(x => x.ExternalId == (string)details["externalId"]);
                if (typical != null)
                {
                    foreach (var property in JObject.FromObject(typical).Properties().Where(x => details.GetValue(x.Name, StringComparison.OrdinalIgnoreCase) == null))
                        details.Add(property.Name, property.Value);
                }

                solutions[i].Typicals = solutions[i].Typicals.Append(new SolutionTypicalsResponse
                {
                    Name = (string)asked[i]["name"],
                    Items = asked[i]["items"]?.ToObject<List<string>>(),
                    Details = details.ToObject<Typical>(),
                }).ToList();
                solutions[i].ModifiedAt = DateTime.UtcNow;
            }

            return Server.Json(string.Join(",", solutions.Select(x => x.IdJson)));
        }

        private static IResult DeleteSolution(Guid id)
        {
            var workspace = Server.State.Workspace;
            if (workspace.Solutions.RemoveAll(x => x.IdJson == id) == 0)
                return Results.NotFound();

            workspace.Hierarchy.RemoveAll(x => x.Id == id);
            return Results.NoContent();
        }

        /// <summary>
        /// The solutions of the app's PostAllSolutionsRequest: those of its ids (all without), of its
        /// instanceIds if any, sorted (sort=field- or field+ by name, createdOn, lastModifiedOn), from
        /// offset, at most limit of them.
        /// </summary>
        private static async Task<IResult> QuerySolutions(HttpRequest request)
        {
            var asked = await Server.Read<JObject>(request);
            var ids = asked["ids"]?.ToObject<List<Guid>>();
            var instanceIds = asked["instanceIds"]?.ToObject<List<Guid>>();
            var sort = (string)asked["sort"] ?? string.Empty;

            var solutions = Server.State.Workspace.Solutions.Where(x => (ids == null || ids.Contains(x.IdJson)) &&
                                                                        (instanceIds == null || !instanceIds.Any() || x.InstanceIDs.Intersect(instanceIds).Any()));
            Func<SolutionResponse<SolutionTypicalsResponse>, object> key = sort.TrimEnd('-', '+') switch
            {
                "name" => x => x.Name,
                "createdOn" => x => x.CreatedAt,
                _ => x => x.ModifiedAt,
            };
            var list = (sort.EndsWith("-") ? solutions.OrderByDescending(key) : solutions.OrderBy(key)).ToList();
            var limit = (int?)asked["limit"] ?? list.Count;

            return Server.Json(new WebDataItems<SolutionResponse<SolutionTypicalsResponse>>
            {
                Data = list.Skip((int?)asked["offset"] ?? 0).Take(limit).ToList(),
                Pagination = new Pagination { Limit = limit, Total = list.Count },
            });
        }

        #endregion
    }
}
