/*
 * Describes the dashboard's translation JSON as a tree of Json.NET data classes. Dashboard is the
 * root: plain keys become string properties, and keys such as "projects-navigation" or
 * "solutions_services" descend into nested classes holding menus, tabs, headers and modals.
 * Several nested types are reused under more than one parent: Headers and ProjectsNavigationMenu
 * by ProjectsNavigation and DocsWidget, RowMenu by TicketsNavigation and
 * BomGeneratePageSolutionsNavigation, and SolutionsNavigationModals by both solution and ticket
 * navigation. A key change in one of these affects every parent that uses it. DocsWidget and the
 * classes after it are not reached from Dashboard; Document in turn reaches DocumentTabs and
 * VersionMenu.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public partial class Dashboard
    {
        /// <summary>
        /// Key spellings in Dashboard are mixed: the four navigation sections use hyphens, and the
        /// remaining keys use underscores or single words. Each property binds only to the exact
        /// spelling in its attribute.
        /// </summary>
        [JsonProperty("preloader")]
        public string Preloader { get; set; }

        /// <summary>
        /// ProjectsNavigation carries the deepest subtree here. It holds tabs, headers, two menus
        /// and modals, plus single level and building texts.
        /// </summary>
        [JsonProperty("projects-navigation")]
        public ProjectsNavigation ProjectsNavigation { get; set; }

        [JsonProperty("tickets-navigation")]
        public TicketsNavigation TicketsNavigation { get; set; }

        /// <summary>
        /// This "solutions-navigation" binds to DashboardSolutionsNavigation, not to
        /// BomGeneratePageSolutionsNavigation, which uses the same key under BomGeneratePage. The
        /// two types have different members: action-menu versus row-menu.
        /// </summary>
        [JsonProperty("solutions-navigation")]
        public DashboardSolutionsNavigation SolutionsNavigation { get; set; }

        [JsonProperty("docs-navigation")]
        public DocsNavigation DocsNavigation { get; set; }

        /// <summary>
        /// "solutions_services" uses an underscore although the neighbouring navigation keys use
        /// hyphens, so the JSON must spell it with the underscore.
        /// </summary>
        [JsonProperty("solutions_services")]
        public SolutionsServices SolutionsServices { get; set; }

        [JsonProperty("add_application")]
        public string AddApplication { get; set; }

        [JsonProperty("create_project")]
        public string CreateProject { get; set; }

        [JsonProperty("fire_protection")]
        public string FireProtection { get; set; }

        [JsonProperty("fire_protection_shot")]
        public string FireProtectionShot { get; set; }

        [JsonProperty("guided")]
        public string Guided { get; set; }

        [JsonProperty("advanced")]
        public string Advanced { get; set; }

        [JsonProperty("favorites")]
        public string Favorites { get; set; }

        [JsonProperty("search_summary")]
        public string SearchSummary { get; set; }

        [JsonProperty("go_to_all")]
        public string GoToAll { get; set; }

        [JsonProperty("instance")]
        public string Instance { get; set; }

        [JsonProperty("instances")]
        public string Instances { get; set; }

        [JsonProperty("manage_projects")]
        public string ManageProjects { get; set; }

        [JsonProperty("produce_submittal")]
        public string ProduceSubmittal { get; set; }

        /// <summary>
        /// "project_descr1" to "project_descr3" and "quick_descr1" to "quick_descr3" are separate
        /// keys, each bound to its own property. A fourth text would need a new property and key.
        /// </summary>
        [JsonProperty("project_descr1")]
        public string ProjectDescr1 { get; set; }

        [JsonProperty("project_descr2")]
        public string ProjectDescr2 { get; set; }

        [JsonProperty("project_descr3")]
        public string ProjectDescr3 { get; set; }

        [JsonProperty("projects")]
        public string Projects { get; set; }

        [JsonProperty("quick_descr1")]
        public string QuickDescr1 { get; set; }

        [JsonProperty("quick_descr2")]
        public string QuickDescr2 { get; set; }

        [JsonProperty("quick_descr3")]
        public string QuickDescr3 { get; set; }

        [JsonProperty("quick_select")]
        public string QuickSelect { get; set; }

        [JsonProperty("quick_submittal")]
        public string QuickSubmittal { get; set; }

        [JsonProperty("quick_submittal_create_description")]
        public string QuickSubmittalCreateDescription { get; set; }

        [JsonProperty("quick_submittal_list_description")]
        public string QuickSubmittalListDescription { get; set; }

        [JsonProperty("save_as_project")]
        public string SaveAsProject { get; set; }

        /// <summary>
        /// Unlike its neighbours, "search_type" is not a string: its JSON value is converted to
        /// SearchType, so it must fit that type.
        /// </summary>
        [JsonProperty("search_type")]
        public SearchType SearchType { get; set; }

        [JsonProperty("site_projects")]
        public string SiteProjects { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }
    }

    public partial class DocsNavigation
    {
        /// <summary>
        /// DocsNavigation nests its own Tabs and Menu types, separate from the project ones. This
        /// lets docs tabs carry keys ("uploaded", "generated") that project tabs do not have
        /// ("added").
        /// </summary>
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("tabs")]
        public DocsNavigationTabs Tabs { get; set; }

        [JsonProperty("menu")]
        public DocsNavigationMenu Menu { get; set; }
    }

    public partial class DocsNavigationMenu
    {
        [JsonProperty("delete")]
        public string Delete { get; set; }

        [JsonProperty("download")]
        public string Download { get; set; }

        [JsonProperty("share")]
        public string Share { get; set; }
    }

    public partial class DocsNavigationTabs
    {
        [JsonProperty("all")]
        public string All { get; set; }

        [JsonProperty("uploaded")]
        public string Uploaded { get; set; }

        [JsonProperty("shared")]
        public string Shared { get; set; }

        [JsonProperty("generated")]
        public string Generated { get; set; }
    }

    public partial class ProjectsNavigation
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>
        /// "empty-project-list" is hyphenated while the next key, "empty_project_list_note", uses
        /// underscores. Both must appear exactly so in the JSON.
        /// </summary>
        [JsonProperty("empty-project-list")]
        public string EmptyProjectList { get; set; }

        [JsonProperty("empty_project_list_note")]
        public string EmptyProjectListNote { get; set; }

        [JsonProperty("alt_for_empty_icon")]
        public string AltForEmptyIcon { get; set; }

        [JsonProperty("tabs")]
        public ProjectsNavigationTabs Tabs { get; set; }

        /// <summary>
        /// Headers is shared with DocsWidget, so a key change here alters both.
        /// </summary>
        [JsonProperty("headers")]
        public Headers Headers { get; set; }

        [JsonProperty("menu")]
        public ProjectsNavigationMenu Menu { get; set; }

        /// <summary>
        /// "projectMenu" is camelCase, unlike the "menu" key above. It binds to ProjectMenu, a
        /// different type from ProjectsNavigationMenu.
        /// </summary>
        [JsonProperty("projectMenu")]
        public ProjectMenu ProjectMenu { get; set; }

        [JsonProperty("modals")]
        public ProjectsNavigationModals Modals { get; set; }

        [JsonProperty("level")]
        public string Level { get; set; }

        [JsonProperty("building")]
        public string Building { get; set; }
    }

    public partial class Headers
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Levels and Author ignore null. A null value is omitted when serializing, and a JSON null
        /// is skipped when deserializing, leaving the property as it was.
        /// </summary>
        [JsonProperty("levels", NullValueHandling = NullValueHandling.Ignore)]
        public string Levels { get; set; }

        [JsonProperty("modified")]
        public string Modified { get; set; }

        [JsonProperty("created")]
        public string Created { get; set; }

        [JsonProperty("author", NullValueHandling = NullValueHandling.Ignore)]
        public string Author { get; set; }
    }

    public partial class ProjectsNavigationMenu
    {
        /// <summary>
        /// ProjectsNavigationMenu holds only the "new" text and is used both by ProjectsNavigation
        /// and by DocsWidget.
        /// </summary>
        [JsonProperty("new")]
        public string New { get; set; }
    }

    public partial class ProjectsNavigationModals
    {
        /// <summary>
        /// ProjectsNavigationModals holds the texts for an add-building dialog: its title, cancel,
        /// add and name.
        /// </summary>
        [JsonProperty("title_add_building")]
        public string TitleAddBuilding { get; set; }

        [JsonProperty("cancel")]
        public string Cancel { get; set; }

        [JsonProperty("add")]
        public string Add { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public partial class ProjectMenu
    {
        [JsonProperty("edit")]
        public string Edit { get; set; }

        [JsonProperty("delete")]
        public string Delete { get; set; }

        [JsonProperty("share")]
        public string Share { get; set; }

        [JsonProperty("subscribe")]
        public string Subscribe { get; set; }

        [JsonProperty("unsubscribe")]
        public string Unsubscribe { get; set; }

        [JsonProperty("orion_settings")]
        public string OrionSettings { get; set; }
    }

    public partial class ProjectsNavigationTabs
    {
        [JsonProperty("all")]
        public string All { get; set; }

        [JsonProperty("added")]
        public string Added { get; set; }

        [JsonProperty("shared")]
        public string Shared { get; set; }
    }

    public partial class DashboardSolutionsNavigation
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// "description-project" is hyphenated beside the plain "description" key; each binds its
        /// own property.
        /// </summary>
        [JsonProperty("description-project")]
        public string DescriptionProject { get; set; }

        /// <summary>
        /// ActionMenu is the type bound to "action-menu"; it repeats RowMenu's keys and adds the
        /// subscribe and bill-of-materials entries.
        /// </summary>
        [JsonProperty("action-menu")]
        public ActionMenu ActionMenu { get; set; }

        /// <summary>
        /// SolutionsNavigationModals is also the type of TicketsNavigation.Modals, so the
        /// archive-solution message keys are expected under tickets too.
        /// </summary>
        [JsonProperty("modals")]
        public SolutionsNavigationModals Modals { get; set; }
    }

    public partial class ActionMenu
    {
        [JsonProperty("edit")]
        public string Edit { get; set; }

        [JsonProperty("rename", NullValueHandling = NullValueHandling.Ignore)]
        public string Rename { get; set; }

        [JsonProperty("duplicate")]
        public string Duplicate { get; set; }

        [JsonProperty("archive")]
        public string Archive { get; set; }

        [JsonProperty("share")]
        public string Share { get; set; }

        /// <summary>
        /// Rename, GenerateBom and ToGenerateBom ignore null values, so a serialized ActionMenu
        /// omits them when unset. The other entries are written even when null.
        /// </summary>
        [JsonProperty("generate_bom", NullValueHandling = NullValueHandling.Ignore)]
        public string GenerateBom { get; set; }

        [JsonProperty("subscribe")]
        public string Subscribe { get; set; }

        [JsonProperty("unsubscribe")]
        public string Unsubscribe { get; set; }

        [JsonProperty("to_generate_bom", NullValueHandling = NullValueHandling.Ignore)]
        public string ToGenerateBom { get; set; }
    }

    public partial class SolutionsNavigationModals
    {
        /// <summary>
        /// The archive title and message are separate keys, with confirm and decline as the two
        /// answers.
        /// </summary>
        [JsonProperty("message_archive_solution_title")]
        public string MessageArchiveSolutionTitle { get; set; }

        [JsonProperty("message_archive_solution")]
        public string MessageArchiveSolution { get; set; }

        [JsonProperty("confirm")]
        public string Confirm { get; set; }

        [JsonProperty("decline")]
        public string Decline { get; set; }
    }

    public partial class SolutionsServices
    {
        /// <summary>
        /// SolutionsServices keeps one text per category (all, solutions, services, assets), plus
        /// "empty" and "empty_note" for an empty list.
        /// </summary>
        [JsonProperty("all")]
        public string All { get; set; }

        [JsonProperty("solutions")]
        public string Solutions { get; set; }

        [JsonProperty("services")]
        public string Services { get; set; }

        [JsonProperty("assets")]
        public string Assets { get; set; }

        [JsonProperty("empty")]
        public string Empty { get; set; }

        [JsonProperty("empty_note")]
        public string EmptyNote { get; set; }
    }

    public partial class TicketsNavigation
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// TicketsNavigation reuses RowMenu, the same row-menu type as the Bom generation page's
        /// solutions navigation.
        /// </summary>
        [JsonProperty("row-menu")]
        public RowMenu RowMenu { get; set; }

        [JsonProperty("modals")]
        public SolutionsNavigationModals Modals { get; set; }
    }

    /// <summary>
    /// DocsWidget and the classes after it are not referenced by Dashboard, so each is filled only
    /// when deserialized on its own.
    /// </summary>
    public class DocsWidget
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("headers")]
        public Headers Headers { get; set; }

        [JsonProperty("menu")]
        public ProjectsNavigationMenu Menu { get; set; }
    }

    public class Document
    {
        [JsonProperty("to_dashboard")]
        public string ToDashboard { get; set; }

        [JsonProperty("back_link")]
        public string BackLink { get; set; }

        [JsonProperty("not_supported")]
        public string NotSupported { get; set; }

        [JsonProperty("page")]
        public string Page { get; set; }

        [JsonProperty("of")]
        public string Of { get; set; }

        [JsonProperty("not_found")]
        public string NotFound { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("modified")]
        public string Modified { get; set; }

        /// <summary>
        /// Document nests DocumentTabs under "tabs" and VersionMenu under "version-menu"; its other
        /// keys are single strings.
        /// </summary>
        [JsonProperty("tabs")]
        public DocumentTabs Tabs { get; set; }

        [JsonProperty("file_size")]
        public string FileSize { get; set; }

        [JsonProperty("by")]
        public string By { get; set; }

        [JsonProperty("version-menu")]
        public VersionMenu VersionMenu { get; set; }
    }

    public partial class DocumentTabs
    {
        [JsonProperty("summary")]
        public string Summary { get; set; }

        [JsonProperty("versions")]
        public string Versions { get; set; }
    }

    public partial class VersionMenu
    {
        [JsonProperty("restore")]
        public string Restore { get; set; }

        [JsonProperty("download")]
        public string Download { get; set; }
    }

    public partial class EditProject
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("save")]
        public string Save { get; set; }
    }

    public partial class ErrorMessages
    {
        /// <summary>
        /// ErrorMessages holds each message as a plain string bound by key. The class does no
        /// checking or formatting itself.
        /// </summary>
        [JsonProperty("duplicate_names")]
        public string DuplicateNames { get; set; }

        [JsonProperty("empty_field")]
        public string EmptyField { get; set; }

        [JsonProperty("duplicated_level_name")]
        public string DuplicatedLevelName { get; set; }

        [JsonProperty("action_ok")]
        public string ActionOk { get; set; }

        [JsonProperty("typical_no_details_order_id")]
        public string TypicalNoDetailsOrderId { get; set; }
    }

    public partial class Eula
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("accept")]
        public string Accept { get; set; }

        [JsonProperty("cancel")]
        public string Cancel { get; set; }

        [JsonProperty("request_failed")]
        public string RequestFailed { get; set; }

        [JsonProperty("eula_placeholder")]
        public string EulaPlaceholder { get; set; }
    }

    public partial class FsSProjectPage
    {
        [JsonProperty("instance")]
        public string Instance { get; set; }

        [JsonProperty("instance_view")]
        public string InstanceView { get; set; }

        [JsonProperty("show_all")]
        public string ShowAll { get; set; }
    }

    /// <summary>
    /// SearchResultClass binds only the "loading" key, so any other key in its JSON object is not
    /// mapped.
    /// </summary>
    public class SearchResultClass
    {
        [JsonProperty("loading")]
        public string Loading { get; set; }
    }
}
