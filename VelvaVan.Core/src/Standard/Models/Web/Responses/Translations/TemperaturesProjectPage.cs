/*
 * Holds the strings for a project page, bound from JSON by Newtonsoft.Json through the key in each
 * attribute rather than the C# name. TemperaturesProjectPage is the root. Besides its own strings,
 * it nests Info under info, ProjectPageSolutions under solutions, ProjectPageTickets under
 * tickets, ActionsMenu under actions_menu and ProjectPageModals under modals. ProjectPageSolutions
 * goes deeper through SolutionsTabs and a solution_menu object, and ProjectPageTickets goes
 * through ProfessionalServiceState into three State objects. Every nested property is null when
 * its key is absent, so each step of a path such as Tickets.State.Ej needs a null check.
 */
namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    using Newtonsoft.Json;

    public class TemperaturesProjectPage
    {
        [Newtonsoft.Json.JsonPropertyAttribute("back_link")] public string BackLink { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("document_title")] public string DocumentTitle { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("hierarchy")] public string Hierarchy { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("info")] public Info Info { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("solutions")] public ProjectPageSolutions Solutions { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("tickets")] public ProjectPageTickets Tickets { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("actions_menu")] public ActionsMenu ActionsMenu { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("modals")] public ProjectPageModals Modals { get; set; }

        /// <summary>
        /// level here is a page-level string; ActionsMenu has its own level key, and the two bind
        /// separately from different JSON objects.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("level")] public string Level { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("empty_grid")] public string EmptyGrid { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("alt_for_empty_icon")] public string AltForEmptyIcon { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("not_found")] public string NotFound { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("to_dashboard")] public string ToDashboard { get; set; }

        /// <summary>
        /// filter_by_MEP and filter_by_FS keep upper-case suffixes. A key with exactly this casing
        /// binds first, and a key that differs only in case still binds through Newtonsoft's
        /// case-insensitive fallback.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("filter_by_MEP")] public string FilterByMep { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("filter_by_FS")] public string FilterByFs { get; set; }
    }

    /// <summary>
    /// Labels of the project's actions menu. ActionsMenu is a distinct type from the ActionMenu
    /// named by ProjectPageSolutions.SolutionMenu.
    /// </summary>
    public class ActionsMenu
    {
        [Newtonsoft.Json.JsonPropertyAttribute("edit")] public string Edit { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("level")] public string Level { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("duplicate")] public string Duplicate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("delete")] public string Delete { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("share")] public string Share { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("to_generate_bom")] public string ToGenerateBom { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("subscribe")] public string Subscribe { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("unsubscribe")] public string Unsubscribe { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("edit_project")] public string EditProject { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("orion_settings")] public string OrionSettings { get; set; }
    }

    /// <summary>
    /// Labels for the project info panel. Every member is a string, including createdOn,
    /// modifiedOn, start, end and days-left, which are held as text, not as dates or numbers.
    /// </summary>
    public class Info
    {
        [Newtonsoft.Json.JsonPropertyAttribute("title")] public string Title { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("volume")] public string Volume { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("levels")] public string Levels { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("solutions")] public string Solutions { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("documents")] public string Documents { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("contacts")] public string Contacts { get; set; }

        /// <summary>
        /// Keys in this type mix camelCase (createdOn, modifiedOn, crmProjectId), a hyphen
        /// (days-left) and underscores (not_started, project_ended). Each must appear in the JSON
        /// spelled as in its attribute.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("createdOn")] public string CreatedOn { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("modifiedOn")] public string ModifiedOn { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("by")] public string By { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("crmProjectId")] public string CrmProjectId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("start")] public string Start { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("end")] public string End { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("days-left")] public string DaysLeft { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("not_started")] public string NotStarted { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("project_ended")] public string ProjectEnded { get; set; }
    }

    /// <summary>
    /// Strings for the add, edit and archive dialogs of levels, buildings and solutions, plus
    /// shared button labels and two value-check messages.
    /// </summary>
    public class ProjectPageModals
    {

        [Newtonsoft.Json.JsonPropertyAttribute("title_add_level")]
        public string TitleAddLevel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("title_add_building")]
        public string TitleAddBuilding { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("title_edit_level")]
        public string TitleEditLevel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("title_archive_level")]
        public string TitleArchiveLevel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("cancel")]
        public string Cancel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("add")]
        public string Add { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("save")]
        public string Save { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("message_archive_level")]
        public string MessageArchiveLevel { get; set; }

        /// <summary>
        /// A second archive message, separate from message_archive_level; both are plain strings,
        /// and this type holds no rule for choosing between them.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("message_archive_level_with_items")]
        public string MessageArchiveLevelWithItems { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("message_archive_solution_title")]
        public string MessageArchiveSolutionTitle { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("message_archive_solution")]
        public string MessageArchiveSolution { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("archive_solution_success")]
        public string ArchiveSolutionSuccess { get; set; }

        /// <summary>
        /// long_value and required_value hold message text only; this type enforces no length limit
        /// or required check.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("long_value")]
        public string LongValue { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("required_value")]
        public string RequiredValue { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("confirm")]
        public string Confirm { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("decline")]
        public string Decline { get; set; }
    }

    /// <summary>
    /// Labels for the solutions grid. Every member is a string except solution_menu and tabs, which
    /// must be JSON objects.
    /// </summary>
    public class ProjectPageSolutions
    {
        [Newtonsoft.Json.JsonPropertyAttribute("title")] public string Title { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("items")] public string Items { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("createdOn")] public string CreatedOn { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("modifiedOn")] public string ModifiedOn { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("modified")] public string Modified { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("by")] public string By { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("status")] public string Status { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("unassigned")] public string Unassigned { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("generate_handbook")] public string GenerateHandbook { get; set; }

        /// <summary>
        /// duplicated, empty and empty_note are plain strings; empty and empty_note also appear
        /// under tickets, where they bind separately into ProjectPageTickets.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("duplicated")] public string Duplicated { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("empty")] public string Empty { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("empty_note")] public string EmptyNote { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("alt_for_empty_icon")] public string AltForEmptyIcon { get; set; }

        /// <summary>
        /// This key holds an object of the action menu's shape.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("solution_menu")] public ActionMenu SolutionMenu { get; set; }

        /// <summary>
        /// tabs holds a nested object whose favorites and all keys fill SolutionsTabs; Tabs is null
        /// if the tabs key is missing.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("tabs")] public SolutionsTabs Tabs { get; set; }
    }

    public class SolutionsTabs
    {
        [Newtonsoft.Json.JsonPropertyAttribute("favorites")] public string Favorites { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("all")] public string All { get; set; }
    }

    /// <summary>
    /// Labels for the tickets grid. It shares many keys with the solutions grid (createdOn,
    /// modifiedOn, modified, status, unassigned, empty, empty_note, alt_for_empty_icon), adds
    /// deadline and gridTitle, and has no items or by key. state is its only nested object.
    /// </summary>
    public class ProjectPageTickets
    {
        [Newtonsoft.Json.JsonPropertyAttribute("title")] public string Title { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("createdOn")] public string CreatedOn { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("modifiedOn")] public string ModifiedOn { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("modified")] public string Modified { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("deadline")] public string Deadline { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("status")] public string Status { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("unassigned")] public string Unassigned { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("gridTitle")] public string GridTitle { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("empty")] public string Empty { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("empty_note")] public string EmptyNote { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("alt_for_empty_icon")] public string AltForEmptyIcon { get; set; }
        /// <summary>
        /// state must hold a JSON object with ej, revision and questions keys, each bound as a
        /// State object through ProfessionalServiceState.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("state")] public ProfessionalServiceState State { get; set; }

    }

    /// <summary>
    /// Groups three State objects under keys that ServicesTickets reads as plain strings. Here the
    /// JSON values under ej, revision and questions are bound as State objects, not strings.
    /// </summary>
    public class ProfessionalServiceState
    {
        [Newtonsoft.Json.JsonPropertyAttribute("ej")] public State Ej { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("revision")] public State Revision { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("questions")] public State Questions { get; set; }
    }

}
