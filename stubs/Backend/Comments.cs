// Stand-in for the app's web backend: the gateway's comment routes (/Comments), the discussion of a
// professional-service ticket between the user and the engineers, in the shape of the app's Comment.
// A ticket's discussion opens once the ticket is submitted (not while it is initial, initial request or
// draft: 403) and takes new comments until it is complete, cancelled or archived (then 403), as the
// app's ProfessionalServiceInfo allows. Whether a comment was read is the app's own note: it keeps it
// in its store and never sends it, so every comment the app has not yet seen counts as unread there.
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public class StoredComment
    {
        public Guid Id { get; set; }

        /// <summary>
        /// The ticket.
        /// </summary>
        public Guid DiscussionId { get; set; }

        public Guid UserId { get; set; }

        /// <summary>
        /// The author's name as the app shows it.
        /// </summary>
        public string UserDetails { get; set; }

        public string Text { get; set; }

        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// The app the comment came from (the app's comments say "ej").
        /// </summary>
        public string Application { get; set; }
    }

    public static class Comments
    {
        #region Constants

        private static readonly string[] csClosedToView = { ProfServices.csInitial, "initial request", ProfServices.csDraft };
        private static readonly string[] csClosedToComments = { ProfServices.csComplete, "cancelled", ProfServices.csArchived };

        #endregion

        #region Methods

        public static void Map(WebApplication app)
        {
            var comments = app.MapGroup(Users.csGateway + "/Comments").AddEndpointFilter(Server.RequireToken);
            comments.MapGet("/", List);
            comments.MapPost("/", Send);
        }

        /// <summary>
        /// The ticket's comments, oldest first.
        /// </summary>
        private static IResult List(Guid? discussionId)
        {
            var ticket = discussionId == null ? null : ProfServices.Find(discussionId.Value);
            if (ticket == null)
                return Results.NotFound();

            if (csClosedToView.Contains(ticket.State))
                return Results.StatusCode(StatusCodes.Status403Forbidden);

            return Server.Json(Server.State.Comments.Where(x => x.DiscussionId == ticket.Id).OrderBy(x => x.CreatedOn).Select(Response).ToList());
        }

        /// <summary>
        /// The user comments under their own id and name.
        /// </summary>
        private static async Task<IResult> Send(HttpRequest request)
        {
            var posted = await Server.Read<JObject>(request);
            var user = Server.State.User;
            var ticket = Guid.TryParse((string)posted["discussionId"], out var discussionId) ? ProfServices.Find(discussionId) : null;

            if (ticket == null)
                return Results.NotFound();

            if (!Guid.TryParse((string)posted["userId"], out var userId) || userId != user.Id ||
                csClosedToView.Contains(ticket.State) || csClosedToComments.Contains(ticket.State))
                return Results.StatusCode(StatusCodes.Status403Forbidden);

            if (string.IsNullOrWhiteSpace((string)posted["text"]))
                return Results.BadRequest("A comment needs its text.");

            var comment = new StoredComment
            {
                Id = Guid.NewGuid(),
                DiscussionId = discussionId,
                UserId = user.Id,
                UserDetails = $"{user.Information.firstName} {user.Information.lastName}",
                Text = (string)posted["text"],
                CreatedOn = DateTime.UtcNow,
                Application = (string)posted["application"],
            };
            Server.State.Comments.Add(comment);

            return Server.Json(Response(comment));
        }

        /// <summary>
        /// The app's Comment, whose time it reads from createdDate.
        /// </summary>
        private static JObject Response(StoredComment comment)
        {
            return new JObject
            {
                ["Id"] = comment.Id,
                ["createdOn"] = comment.CreatedOn,
                ["lastModifiedOn"] = comment.CreatedOn,
                ["createdDate"] = comment.CreatedOn.ToString("o"),
                ["createdBy"] = comment.UserId,
                ["lastModifiedBy"] = comment.UserId,
                ["discussionId"] = comment.DiscussionId,
                ["userId"] = comment.UserId,
                ["discussionType"] = ProfServices.csEntityType,
                ["text"] = comment.Text,
                ["userDetails"] = comment.UserDetails,
                ["application"] = comment.Application,
            };
        }

        #endregion
    }
}
