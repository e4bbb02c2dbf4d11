/*
 * Two-level translation shape: SalesTeam has only a modal key, whose JSON object binds into
 * SalesTeamModal's six strings. SalesTeam.Modal is null when that key is missing, and reading
 * Modal.Title then throws a NullReferenceException.
 */
namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class SalesTeam
    {
        [Newtonsoft.Json.JsonPropertyAttribute("modal")] public SalesTeamModal Modal { get; set; }
    }

    public class SalesTeamModal
    {
        [Newtonsoft.Json.JsonPropertyAttribute("title")] public string Title { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("share")] public string Share { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("enter_email")] public string EnterEmail { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("user")] public string User { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("remove")] public string Remove { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("manage_note")] public string ManageNote { get; set; }
    }
}
