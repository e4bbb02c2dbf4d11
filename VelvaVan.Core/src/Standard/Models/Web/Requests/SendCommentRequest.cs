/*
 * Comment payload whose constructor fills the inherited Text, DiscussionId and AuthorID.
 * Application starts as "ej" and is sent under "application" unless it is reassigned.
 */
using VelvaVan.Standard.Models.App.Entities;
using System;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests
{
    public class SendCommentRequest : Comment
    {
        [JsonProperty("application")]
        public string Application { get; set; } = "ej";

        public SendCommentRequest(string text, Guid discussionID, Guid userId)
        {
            Text = text;
            DiscussionId = discussionID;
            AuthorID = userId;
        }

    }
}
