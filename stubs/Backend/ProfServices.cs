// Stand-in for the app's web backend: the gateway's professional-service routes (/profservices), the
// user's tickets (engineering judgements of five application types, EJ revisions, questions) in the
// shapes of the app's own request and response classes. A ticket keeps its type, name, serial id,
// state, form step and form data (the dataContext of its answers); its place under a project is a node
// of the hierarchy (Hierarchy.cs). Its form, the steps and the fields each step needs, is in
// data/forms.json, after the app's step lists and request classes.
//
// A ticket's life, as the calls of the app's ProfessionalService imply (n is the number of form steps:
// two for a question or a revision, six for an EJ, whose last four follow from the application type
// given in its second step):
//   POST /profservices .................. "initial", step 0
//   "initial", step s < n ............... SubmitForm: the posted form is kept and, when the step's
//                                         required fields are filled, step s + 1 (else 400). Back (s > 0):
//                                         step s - 1
//   "initial", step n ................... StartReview: "draft". Back: step n - 1
//   "draft" ............................. SubmitDraft: "received". Back: "initial", step n - 1
//   "external error" .................... Resend: "received"
//   "complete" (an EJ) .................. POST /revise opens a new "revision" ticket for its EJ number
// /ui offers the commands of the ticket's state; a command it does not offer answers 409. The states
// after "received" ("in progress", "info needed", "complete", "external error", "cancelled",
// "archived") are the engineers' doing: the seed or a test sets them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using VelvaVan.Standard.Models.Web.Bases;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService;
using VelvaVan.Standard.Models.Web.Responses;

namespace Backend
{
    public class Ticket
    {
        public Guid Id { get; set; }

        /// <summary>
        /// The app's names: ej, questions, revision.
        /// </summary>
        public string Type { get; set; }

        public string Name { get; set; }

        public Guid CreatedBy { get; set; }

        public DateTime CreatedOn { get; set; }

        public DateTime LastModifiedOn { get; set; }

        public string SerialId { get; set; }

        public string State { get; set; }

        /// <summary>
        /// How many form steps are in.
        /// </summary>
        public int Step { get; set; }

        /// <summary>
        /// The number of the ticket in the engineers' system, and for a revision that of the EJ it
        /// revises.
        /// </summary>
        public string ExternalId { get; set; }

        public string OriginalExternalId { get; set; }

        public string EjNumber { get; set; }

        /// <summary>
        /// The form's fields under the app's JSON names.
        /// </summary>
        public JObject DataContext { get; set; } = new JObject();
    }

    public class TicketWorkflow
    {
        /// <summary>
        /// The form of each ticket type.
        /// </summary>
        public Dictionary<string, TicketForm> Forms { get; set; }

        public Dictionary<string, string> StatusColors { get; set; }
    }

    public class TicketForm
    {
        public List<FormStep> Steps { get; set; }

        /// <summary>
        /// The field whose value picks the steps that follow (an EJ's application type), and those
        /// steps per value.
        /// </summary>
        public string BranchOn { get; set; }

        public Dictionary<string, List<FormStep>> Branches { get; set; } = new Dictionary<string, List<FormStep>>();

        public List<FormStep> StepsFor(JObject data)
        {
            var value = BranchOn == null ? null : (string)data[BranchOn];
            return value != null && Branches.TryGetValue(value, out var branch) ? Steps.Concat(branch).ToList() : Steps;
        }
    }

    public class FormStep
    {
        /// <summary>
        /// The app's translation key of the step.
        /// </summary>
        public string Name { get; set; }

        public List<string> Required { get; set; } = new List<string>();
    }

    public static class ProfServices
    {
        #region Constants

        public const string csEntityType = "profservice";

        public const string csInitial = "initial";
        public const string csDraft = "draft";
        public const string csReceived = "received";
        public const string csComplete = "complete";
        public const string csExternalError = "external error";
        public const string csArchived = "archived";

        private const string csSubmitForm = "SubmitForm";
        private const string csBack = "Back";
        private const string csStartReview = "StartReview";
        private const string csSubmitDraft = "SubmitDraft";
        private const string csResend = "Resend";

        private const string csEJ = "ej";
        private const string csRevision = "revision";

        #endregion

        #region Methods

        public static void Map(WebApplication app)
        {
            var profServices = app.MapGroup(Users.csGateway + "/profservices").AddEndpointFilter(Server.RequireToken);
            profServices.MapPost("/", Create);
            profServices.MapGet("/", ByIds);
            profServices.MapPost("/query", Query);
            profServices.MapGet("/{id:guid}", (Guid id) => Find(id) is Ticket ticket ? Server.Json(Response(ticket)) : Results.NotFound());
            profServices.MapPut("/{id:guid}", Put);
            profServices.MapGet("/{id:guid}/ui", UI);
            profServices.MapPost("/{id:guid}/commands/{command}", Command);
            profServices.MapPost("/{id:guid}/revise", Revise);
        }

        public static Ticket Find(Guid id)
        {
            return Server.State.Tickets.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// The ids of a query string, given one by one (ids=a&amp;ids=b) or joined by commas.
        /// </summary>
        public static List<Guid> Ids(IQueryCollection query)
        {
            return query["ids"].SelectMany(x => x.Split(',')).Select(x => Guid.TryParse(x, out var id) ? id : Guid.Empty).Where(x => x != Guid.Empty).ToList();
        }

        /// <summary>
        /// The app sorts by lastModifiedOn; a trailing "-" turns the order round.
        /// </summary>
        public static IEnumerable<T> Sorted<T>(IEnumerable<T> items, string sort, Func<T, DateTime> lastModifiedOn)
        {
            switch (sort)
            {
                case "lastModifiedOn-":
                    return items.OrderByDescending(lastModifiedOn);
                case "lastModifiedOn":
                    return items.OrderBy(lastModifiedOn);
                default:
                    return items;
            }
        }

        /// <summary>
        /// A ticket with this id that is still in its first state takes the posted name, project and
        /// data again (the wizard posts once per visit); another id opens a new ticket. The data of a
        /// duplicate come from the ticket it copies, so its ids and numbers give way to the new one's.
        /// </summary>
        private static async Task<IResult> Create(HttpRequest request)
        {
            var created = await Server.Read<JObject>(request);
            var type = (string)created["type"];
            var parent = (string)created["parentId"] ?? (string)created["parent"]?["id"];

            if (!Guid.TryParse((string)created["id"], out var id) || !Guid.TryParse(parent, out var parentId) || parentId == Guid.Empty)
                return Results.BadRequest("A ticket needs its id and the project it belongs to.");

            if (type == null || !Server.State.Workflow.Forms.ContainsKey(type))
                return Results.BadRequest($"Unknown ticket type '{type}'.");

            var ticket = Find(id);
            if (ticket != null && (ticket.State != csInitial || ticket.Type != type))
                return Results.Conflict($"Ticket {id} is {ticket.State}.");

            if (ticket == null)
            {
                ticket = new Ticket
                {
                    Id = id,
                    Type = type,
                    CreatedBy = Server.State.User.Id,
                    CreatedOn = DateTime.UtcNow,
                    SerialId = NextSerialId(),
                    State = csInitial,
                };
                Server.State.Tickets.Add(ticket);
            }

            var data = created["dataContext"] as JObject ?? new JObject();
            data.Remove("readableTicketId");
            data.Remove("externalId");
            data.Remove("originalExternalId");
            data["projectId"] = parentId.ToString();

            ticket.Name = (string)created["name"];
            ticket.DataContext = Merged(ticket.DataContext, data);
            ticket.LastModifiedOn = DateTime.UtcNow;
            Hierarchy.Place(id, parentId, csEntityType, ticket.Name);

            return Server.Json(id.ToString());
        }

        /// <summary>
        /// The tickets of the ids (filter=itemTypeTICKET: every item here is a ticket).
        /// </summary>
        private static IResult ByIds(HttpRequest request)
        {
            var ids = Ids(request.Query);
            var tickets = Sorted(Server.State.Tickets.Where(x => ids.Contains(x.Id)), request.Query["sort"], x => x.LastModifiedOn).ToList();

            return Server.Json(Page(tickets, tickets.Count, 0));
        }

        /// <summary>
        /// The posted ids' tickets, sorted, from offset on, at most limit of them.
        /// </summary>
        private static async Task<IResult> Query(HttpRequest request)
        {
            var ids = (await Server.Read<JObject>(request))?["ids"]?.ToObject<List<Guid>>() ?? new List<Guid>();
            var tickets = Sorted(Server.State.Tickets.Where(x => ids.Contains(x.Id)), request.Query["sort"], x => x.LastModifiedOn).ToList();
            var limit = int.TryParse(request.Query["limit"], out var asked) ? asked : tickets.Count;
            var offset = int.TryParse(request.Query["offset"], out var skipped) ? skipped : 0;

            return Server.Json(Page(tickets, limit, offset));
        }

        private static WebDataItems<JObject> Page(List<Ticket> tickets, int limit, int offset)
        {
            return new WebDataItems<JObject>
            {
                Pagination = new Pagination { Limit = limit, Total = tickets.Count },
                Data = tickets.Skip(offset).Take(limit).Select(Response).ToList(),
            };
        }

        /// <summary>
        /// The header: the name is the ticket's to change; its id and type are not.
        /// </summary>
        private static async Task<IResult> Put(Guid id, HttpRequest request)
        {
            var ticket = Find(id);
            if (ticket == null)
                return Results.NotFound();

            var header = await Server.Read<ProfesionalServicePutRequest>(request);
            if ((header.Id != null && (!Guid.TryParse(header.Id, out var headerId) || headerId != id)) || (header.Type != null && header.Type != ticket.Type))
                return Results.BadRequest("The header names another ticket.");

            if (!string.IsNullOrWhiteSpace(header.Name))
            {
                ticket.Name = header.Name;
                Hierarchy.Place(id, Hierarchy.Find(id)?.ParentId ?? Guid.Empty, csEntityType, ticket.Name);
            }
            ticket.LastModifiedOn = DateTime.UtcNow;

            return Server.Json(new ProfesionalServicePutRequest
            {
                Name = ticket.Name,
                CreatedBy = ticket.CreatedBy.ToString(),
                Id = id.ToString(),
                Type = ticket.Type,
                SerialId = ticket.SerialId,
                State = ticket.State,
            });
        }

        /// <summary>
        /// The step the ticket is at (or its state once the form is in) and the commands it takes.
        /// </summary>
        private static IResult UI(Guid id)
        {
            var ticket = Find(id);
            if (ticket == null)
                return Results.NotFound();

            var steps = StepsOf(ticket);
            return Server.Json(new ProfServiceUIResponse
            {
                Id = id.ToString(),
                Name = ticket.State == csInitial && ticket.Step < steps.Count ? steps[ticket.Step].Name : ticket.State,
                Description = $"{Math.Min(ticket.Step, steps.Count)}/{steps.Count}",
                Commands = Offered(ticket).Select(x => new PsUiCommandResponse { Name = x, LocalizedName = x, Type = x == csBack ? "secondary" : "primary" }).ToList(),
            });
        }

        private static List<FormStep> StepsOf(Ticket ticket)
        {
            return Server.State.Workflow.Forms[ticket.Type].StepsFor(ticket.DataContext);
        }

        private static List<string> Offered(Ticket ticket)
        {
            switch (ticket.State)
            {
                case csInitial when ticket.Step < StepsOf(ticket).Count:
                    return ticket.Step > 0 ? new List<string> { csSubmitForm, csBack } : new List<string> { csSubmitForm };
                case csInitial:
                    return new List<string> { csStartReview, csBack };
                case csDraft:
                    return new List<string> { csSubmitDraft, csBack };
                case csExternalError:
                    return new List<string> { csResend };
                default:
                    return new List<string>();
            }
        }

        /// <summary>
        /// Every command but Resend posts the whole form, which the ticket keeps; see the top of the
        /// file for what each does.
        /// </summary>
        private static async Task<IResult> Command(Guid id, string command, HttpRequest request)
        {
            var ticket = Find(id);
            if (ticket == null)
                return Results.NotFound();

            if (!Offered(ticket).Contains(command))
                return Results.Conflict($"{command} is not offered to a ticket {ticket.State} at step {ticket.Step}.");

            var form = await Server.Read<JObject>(request) ?? new JObject();
            if ((form["requestId"] != null && !(Guid.TryParse((string)form["requestId"], out var requestId) && requestId == id)) || (form["__schema"] != null && (string)form["__schema"] != ticket.Type))
                return Results.BadRequest("The form is another ticket's.");

            var data = Merged(ticket.DataContext, form);
            switch (command)
            {
                case csSubmitForm:
                    var ticketForm = Server.State.Workflow.Forms[ticket.Type];
                    var missing = Missing(ticketForm, ticketForm.StepsFor(data)[ticket.Step], data);
                    if (missing.Any())
                        return Results.BadRequest($"Required: {string.Join(", ", missing)}.");

                    ticket.Step++;
                    break;
                case csBack:
                    ticket.Step = ticket.State == csDraft ? StepsOf(ticket).Count - 1 : ticket.Step - 1;
                    ticket.State = csInitial;
                    break;
                case csStartReview:
                    ticket.State = csDraft;
                    break;
                case csSubmitDraft:
                case csResend:
                    ticket.State = csReceived;
                    break;
            }

            if (command != csResend)
                ticket.DataContext = data;
            ticket.LastModifiedOn = DateTime.UtcNow;

            if (command == csResend)
                return Server.Json(Response(ticket));

            return Server.Json(new SubmitPSFormResponse { Id = id.ToString(), State = ticket.State, StatusColor = StatusColor(ticket.State) });
        }

        /// <summary>
        /// The step's required fields that are empty, and the branching field when its value has no
        /// steps.
        /// </summary>
        private static List<string> Missing(TicketForm form, FormStep step, JObject data)
        {
            return step.Required.Where(x => data[x] == null || (data[x].Type == JTokenType.String && string.IsNullOrWhiteSpace((string)data[x])) ||
                                            (x == form.BranchOn && !form.Branches.ContainsKey((string)data[x])))
                                .ToList();
        }

        /// <summary>
        /// A completed EJ is revised in a new revision ticket beside it, with the EJ's form, its EJ
        /// number and its external id as the original one.
        /// </summary>
        private static IResult Revise(Guid id)
        {
            var original = Find(id);
            if (original == null)
                return Results.NotFound();

            if (original.Type != csEJ || original.State != csComplete)
                return Results.Conflict($"Only a complete EJ is revised; this is a {original.State} {original.Type}.");

            var data = (JObject)original.DataContext.DeepClone();
            data["ejNumber"] = original.EjNumber;
            data["__schema"] = csRevision;

            var revision = new Ticket
            {
                Id = Guid.NewGuid(),
                Type = csRevision,
                Name = original.Name,
                CreatedBy = Server.State.User.Id,
                CreatedOn = DateTime.UtcNow,
                LastModifiedOn = DateTime.UtcNow,
                SerialId = NextSerialId(),
                State = csInitial,
                EjNumber = original.EjNumber,
                OriginalExternalId = original.ExternalId,
                DataContext = data,
            };
            Server.State.Tickets.Add(revision);
            Hierarchy.Place(revision.Id, Hierarchy.Find(id)?.ParentId ?? Guid.Empty, csEntityType, revision.Name);

            return Server.Json(Response(revision));
        }

        private static string NextSerialId()
        {
            return (Server.State.Tickets.Select(x => int.TryParse(x.SerialId, out var serial) ? serial : 0).DefaultIfEmpty(10000).Max() + 1).ToString();
        }

        /// <summary>
        /// Each posted field replaces the kept one; a null one takes it away.
        /// </summary>
        private static JObject Merged(JObject data, JObject form)
        {
            var merged = (JObject)data.DeepClone();
            foreach (var property in form.Properties())
            {
                if (property.Value.Type == JTokenType.Null)
                    merged.Remove(property.Name);
                else
                    merged[property.Name] = property.Value.DeepClone();
            }

            return merged;
        }

        public static string StatusColor(string state)
        {
            return Server.State.Workflow.StatusColors.TryGetValue(state, out var color) ? color : null;
        }

        /// <summary>
        /// The ticket as the app's ProfesionalServiceGetResponse reads it; the ids and numbers in its
        /// data are the ticket's.
        /// </summary>
        public static JObject Response(Ticket ticket)
        {
            var data = (JObject)ticket.DataContext.DeepClone();
            data["requestId"] = ticket.Id.ToString();
            data["readableTicketId"] = ticket.SerialId;
            data["externalId"] = ticket.ExternalId;
            data["originalExternalId"] = ticket.OriginalExternalId;

            return new JObject
            {
                ["Id"] = ticket.Id,
                ["createdBy"] = ticket.CreatedBy,
                ["lastModifiedBy"] = ticket.CreatedBy,
                ["createdOn"] = ticket.CreatedOn,
                ["lastModifiedOn"] = ticket.LastModifiedOn,
                ["Name"] = ticket.Name,
                ["type"] = ticket.Type,
                ["__schema"] = ticket.Type,
                ["SerialId"] = ticket.SerialId,
                ["archived"] = ticket.State == csArchived,
                ["isShared"] = false,
                ["state"] = ticket.State,
                ["statusColor"] = StatusColor(ticket.State),
                ["contactPerson"] = new JObject
                {
                    ["name"] = data["contactName"],
                    ["email"] = data["email"],
                    ["phone"] = data["contactPhoneNumber"],
                    ["countryPhoneCode"] = data["countryPhoneCode"],
                },
                ["originalExternalId"] = ticket.OriginalExternalId,
                ["externalId"] = ticket.ExternalId,
                ["ejNumber"] = ticket.EjNumber,
                ["dataContext"] = data,
            };
        }

        #endregion
    }
}
