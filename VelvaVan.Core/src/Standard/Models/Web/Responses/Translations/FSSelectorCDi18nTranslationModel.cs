/*
 * Describes the shape of a translation JSON document so Newtonsoft.Json can read it into typed
 * objects. There is a root holding one carina_document object, and a large client model whose
 * properties each map one JSON key to a string or to a nested section class. Every section class
 * below follows the same pattern, with one JsonProperty per key. Under the default settings, keys
 * missing from the JSON leave their property null and undeclared keys are skipped, so callers
 * should check sections for null. Renaming a C# property is harmless, but changing a JsonProperty
 * string breaks its match with the document.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using VelvaVan.Standard.Models.Web.Responses.Translations;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
	#region MicroAppClient

	/// <summary>
	/// Root object: only the carina_document key is read, and other top-level keys are ignored.
	/// </summary>
	public class FSSelectorCDi18nTranslationModel
	{
		[JsonProperty("carina_document")] public CarinaDocument CarinaDocument { get; set; }
	}

	/// <summary>
	/// Client-level model that groups sections by key. Most keys map to a section class, while
	/// project_types and fs_s map to dictionary-based types.
	/// </summary>
	public class FSSelectorMicroappClientTranslationModel
	{
		[JsonProperty("platform_title")] public string PlatformTitle { get; set; }
		/// <summary>
		/// The _for_mse variants are separate keys from platform_title, and each is filled only
		/// from its own key.
		/// </summary>
		[JsonProperty("platform_title_for_mse")] public string PlatformTitleForMse { get; set; }
		[JsonProperty("platform_header_for_mse")] public string PlatformHeaderForMse { get; set; }
		[JsonProperty("version")] public string Version { get; set; }
		[JsonProperty("auth")] public Auth Auth { get; set; }
		[JsonProperty("settings_menu")] public SettingsMenu SettingsMenu { get; set; }
		[JsonProperty("navbar")] public Navbar Navbar { get; set; }
		[JsonProperty("project")] public Project Project { get; set; }
		[JsonProperty("docs_widget")] public DocsWidget DocsWidget { get; set; }
		[JsonProperty("breadcrumbs")] public Breadcrumbs Breadcrumbs { get; set; }
		[JsonProperty("solutions_widget")] public SolutionsWidget SolutionsWidget { get; set; }
		/// <summary>
		/// The C# name ProjectPage, the JSON key project_page and the type TemperaturesProjectPage
		/// are matched only through the attribute; the three names need not agree.
		/// </summary>
		[JsonProperty("project_page")] public TemperaturesProjectPage ProjectPage { get; set; }
		/// <summary>
		/// Some keys use hyphens, like this one and bom-generate-page, while others use
		/// underscores. Each attribute string must match the document exactly, because a C#
		/// property name cannot contain a hyphen.
		/// </summary>
		[JsonProperty("handbook-generate-page")] public HandbookGeneratePage HandbookGeneratePage { get; set; }
		[JsonProperty("bom-generate-page")] public BomGeneratePage BomGeneratePage { get; set; }
		[JsonProperty("bom_page")] public BomPage BomPage { get; set; }
		[JsonProperty("bom_save_modal")] public BomSaveModal BomSaveModal { get; set; }
		[JsonProperty("actions_panel")] public ActionsPanel ActionsPanel { get; set; }
		[JsonProperty("add_solution_panel")] public AddSolutionPanel AddSolutionPanel { get; set; }
		[JsonProperty("modal_delete_project")] public ModalDeleteProject ModalDeleteProject { get; set; }
		[JsonProperty("search")] public Search Search { get; set; }
		[JsonProperty("error_messages")] public ErrorMessages ErrorMessages { get; set; }
		[JsonProperty("side_menu")] public SideMenu SideMenu { get; set; }
		[JsonProperty("titan")] public Titan Titan { get; set; }
		[JsonProperty("modular_support")] public ModularSupport ModularSupport { get; set; }
		[JsonProperty("document")] public Document Document { get; set; }
		[JsonProperty("comments")] public Comments Comments { get; set; }
		[JsonProperty("solution")] public Solution Solution { get; set; }
		[JsonProperty("ticket")] public Ticket Ticket { get; set; }
		[JsonProperty("dashboard")] public Dashboard Dashboard { get; set; }
		[JsonProperty("sales_team")] public SalesTeam SalesTeam { get; set; }
		[JsonProperty("sharing")] public Sharing Sharing { get; set; }
		[JsonProperty("notifications")] public Notifications Notifications { get; set; }
		/// <summary>
		/// The tickets key maps to TemperaturesTickets and is separate from the ticket key above,
		/// which maps to Ticket.
		/// </summary>
		[JsonProperty("tickets")] public TemperaturesTickets Tickets { get; set; }
		[JsonProperty("services")] public Services Services { get; set; }
		[JsonProperty("add-document-panel")] public AddDocumentPanel AddDocumentPanel { get; set; }
		[JsonProperty("global-navigation")] public GlobalNavigation GlobalNavigation { get; set; }
		[JsonProperty("admin_console")] public AdminConsole AdminConsole { get; set; }
		[JsonProperty("wizard")] public Wizard Wizard { get; set; }
		[JsonProperty("eula")] public Eula Eula { get; set; }
		[JsonProperty("carina-ui-documentation")] public CarinaUiDocumentation CarinaUiDocumentation { get; set; }
		[JsonProperty("common-http-errors")] public CommonHttpErrors CommonHttpErrors { get; set; }
		[JsonProperty("button_tooltips")] public ButtonTooltips ButtonTooltips { get; set; }
		[JsonProperty("privacy")] public Privacy Privacy { get; set; }
		[JsonProperty("personal-settings")] public PersonalSettings PersonalSettings { get; set; }
		/// <summary>
		/// Free-form map for project_types: every pair under that key is kept as a string entry, so
		/// new entries need no code change.
		/// </summary>
		[JsonProperty("project_types")] public Dictionary<string, string> ProjectTypes { get; set; }
		/// <summary>
		/// fs_s is read into FsS with IDictionary&lt;string, string&gt; as its type argument.
		/// </summary>
		[JsonProperty("fs_s")] public FsS<IDictionary<string, string>> FsS { get; set; }
		[JsonProperty("validate_user")] public ValidateUser ValidateUser { get; set; }
		[JsonProperty("welcome_modal")] public WelcomeModal WelcomeModal { get; set; }
		[JsonProperty("add_project")] public AddProject AddProject { get; set; }
		[JsonProperty("edit_project")] public EditProject EditProject { get; set; }
		[JsonProperty("add_new_modal")] public AddNewModal AddNewModal { get; set; }
		[JsonProperty("restrict_access_modal")] public RestrictAccessModal RestrictAccessModal { get; set; }
		[JsonProperty("assignment_modal")] public AssignmentModal AssignmentModal { get; set; }
	}


	/// <summary>
	/// Labels for the actions panel: three title variants plus a nested tabs object.
	/// </summary>
	public class ActionsPanel 
	{
		[JsonProperty("title")] public string Title { get; set; }
		[JsonProperty("title_edit_project")] public string TitleEditProject { get; set; }
		[JsonProperty("title_create_project")] public string TitleCreateProject { get; set; }
		/// <summary>
		/// Nested object under tabs whose four keys are solution, project, document and ticket.
		/// </summary>
		[JsonProperty("tabs")] public ActionsPanelTabs Tabs { get; set; }
	}

	public class ActionsPanelTabs 
	{
		[JsonProperty("solution")] public string Solution { get; set; }
		[JsonProperty("project")] public string Project { get; set; }
		[JsonProperty("document")] public string Document { get; set; }
		[JsonProperty("ticket")] public string Ticket { get; set; }
	}

	/// <summary>
	/// Strings for the add-document-panel key; all nine members are flat strings.
	/// </summary>
	public class AddDocumentPanel 
	{
		[JsonProperty("done")] public string Done { get; set; }
		[JsonProperty("action")] public string Action { get; set; }
		[JsonProperty("choose_files")] public string ChooseFiles { get; set; }
		[JsonProperty("change")] public string Change { get; set; }
		[JsonProperty("links_title")] public string LinksTitle { get; set; }
		[JsonProperty("preloader")] public string Preloader { get; set; }
		[JsonProperty("unassigned")] public string Unassigned { get; set; }
		[JsonProperty("browse_button")] public string BrowseButton { get; set; }
		[JsonProperty("permission_warning")] public string PermissionWarning { get; set; }
	}

	/// <summary>
	/// Section for add_new_modal: one label plus a tabs object with two entries, services and
	/// solutions.
	/// </summary>
	public class AddNewModal 
	{
		[JsonProperty("add_new_label")] public string AddNewLabel { get; set; }
		[JsonProperty("tabs")] public AddNewModalTabs Tabs { get; set; }
	}

	public class AddNewModalTabs 
	{
		[JsonProperty("services")] public string Services { get; set; }
		[JsonProperty("solutions")] public string Solutions { get; set; }
	}

	/// <summary>
	/// Strings for add_project; the three _section keys are separate labels, not nested objects.
	/// </summary>
	public class AddProject 
	{
		[JsonProperty("title")] public string Title { get; set; }
		[JsonProperty("cancel")] public string Cancel { get; set; }
		[JsonProperty("save")] public string Save { get; set; }
		[JsonProperty("project_info_section")] public string ProjectInfoSection { get; set; }
		[JsonProperty("project_address_section")] public string ProjectAddressSection { get; set; }
		[JsonProperty("contact_person_section")] public string ContactPersonSection { get; set; }
	}

	/// <summary>
	/// Section under add_solution_panel. The items key nests an Items object, and the other keys
	/// are strings, including title and description pairs for the guided and custom options.
	/// </summary>
	public class AddSolutionPanel 
	{
		[JsonProperty("title")] public string Title { get; set; }
		[JsonProperty("default_name")] public string DefaultName { get; set; }
		[JsonProperty("items")] public Items Items { get; set; }
		[JsonProperty("permission_warning")] public string PermissionWarning { get; set; }
		[JsonProperty("guided_solution")] public string GuidedSolution { get; set; }
		[JsonProperty("custom_solution")] public string CustomSolution { get; set; }
		[JsonProperty("desc_title_custom")] public string DescTitleCustom { get; set; }
		[JsonProperty("desc_custom")] public string DescCustom { get; set; }
		[JsonProperty("desc_title_guided")] public string DescTitleGuided { get; set; }
		[JsonProperty("desc_guided")] public string DescGuided { get; set; }
	}

	/// <summary>
	/// Strings nested under add_solution_panel.items; empty_grid and the assign keys are separate
	/// flat entries.
	/// </summary>
	public class Items 
	{
		[JsonProperty("name")] public string Name { get; set; }
		[JsonProperty("unassigned_solution")] public string UnassignedSolution { get; set; }
		[JsonProperty("assign_to")] public string AssignTo { get; set; }
		[JsonProperty("browse_button")] public string BrowseButton { get; set; }
		[JsonProperty("assign_to_level")] public string AssignToLevel { get; set; }
		[JsonProperty("assign_to_project")] public string AssignToProject { get; set; }
		[JsonProperty("empty_grid")] public string EmptyGrid { get; set; }
		[JsonProperty("cancel")] public string Cancel { get; set; }
		[JsonProperty("assign")] public string Assign { get; set; }
	}

	/// <summary>
	/// Admin console section: a title string plus five nested objects for tabs, API info, the user
	/// dashboard, the user page and the feature flag page.
	/// </summary>
	public class AdminConsole 
	{
		[JsonProperty("title")] public string Title { get; set; }
		[JsonProperty("tabs")] public AdminConsoleTabs Tabs { get; set; }
		[JsonProperty("api")] public Api Api { get; set; }
		[JsonProperty("user_dashboard")] public UserDashboard UserDashboard { get; set; }
		[JsonProperty("user_page")] public UserPage UserPage { get; set; }
		[JsonProperty("feature_flag_page")] public FeatureFlagPage FeatureFlagPage { get; set; }
	}

	/// <summary>
	/// Labels under admin_console.api; every member is declared as a string, so version and
	/// timestamp arrive as text rather than typed values.
	/// </summary>
	public class Api 
	{
		[JsonProperty("name")] public string Name { get; set; }
		[JsonProperty("version")] public string Version { get; set; }
		[JsonProperty("build")] public string Build { get; set; }
		[JsonProperty("timestamp")] public string Timestamp { get; set; }
		[JsonProperty("usage")] public string Usage { get; set; }
		[JsonProperty("url")] public string Url { get; set; }
		[JsonProperty("swagger")] public string Swagger { get; set; }
	}

	/// <summary>
	/// Feature-flag page labels, including the error_get, error_add and error_update texts; all
	/// fifteen keys are flat strings.
	/// </summary>
	public class FeatureFlagPage 
	{
		[JsonProperty("name")] public string Name { get; set; }
		[JsonProperty("value")] public string Value { get; set; }
		[JsonProperty("on")] public string On { get; set; }
		[JsonProperty("off")] public string Off { get; set; }
		[JsonProperty("add")] public string Add { get; set; }
		[JsonProperty("delete")] public string Delete { get; set; }
		[JsonProperty("confirm")] public string Confirm { get; set; }
		[JsonProperty("decline")] public string Decline { get; set; }
		[JsonProperty("sure")] public string Sure { get; set; }
		[JsonProperty("global")] public string Global { get; set; }
		[JsonProperty("incorrect")] public string Incorrect { get; set; }
		[JsonProperty("mo")] public string Mo { get; set; }
		[JsonProperty("error_get")] public string ErrorGet { get; set; }
		[JsonProperty("error_add")] public string ErrorAdd { get; set; }
		[JsonProperty("error_update")] public string ErrorUpdate { get; set; }
	}

	/// <summary>
	/// Tab labels for the admin console. Here the api key is a string, unlike the api key on
	/// AdminConsole, which holds an Api object.
	/// </summary>
	public class AdminConsoleTabs 
	{
		[JsonProperty("users")] public string Users { get; set; }
		[JsonProperty("settings")] public string Settings { get; set; }
		[JsonProperty("licensing")] public string Licensing { get; set; }
		[JsonProperty("billing")] public string Billing { get; set; }
		[JsonProperty("api")] public string Api { get; set; }
		[JsonProperty("feature_flags")] public string FeatureFlags { get; set; }
	}

	public class UserDashboard 
	{
		[JsonProperty("name")] public string Name { get; set; }
		[JsonProperty("mail")] public string Mail { get; set; }
		[JsonProperty("id")] public string Id { get; set; }
		[JsonProperty("role")] public string Role { get; set; }
		[JsonProperty("company")] public string Company { get; set; }
	}

	/// <summary>
	/// User page strings, made of thirty flat keys covering profile fields, actions and password
	/// prompts.
	/// </summary>
	public class UserPage 
	{
		[JsonProperty("info")] public string Info { get; set; }
		[JsonProperty("roles")] public string Roles { get; set; }
		[JsonProperty("security")] public string Security { get; set; }
		[JsonProperty("status")] public string Status { get; set; }
		[JsonProperty("personal")] public string Personal { get; set; }
		[JsonProperty("mail")] public string Mail { get; set; }
		[JsonProperty("phone")] public string Phone { get; set; }
		[JsonProperty("location")] public string Location { get; set; }
		[JsonProperty("organization")] public string Organization { get; set; }
		[JsonProperty("contacts")] public string Contacts { get; set; }
		[JsonProperty("companies")] public string Companies { get; set; }
		[JsonProperty("name")] public string Name { get; set; }
		[JsonProperty("changed")] public string Changed { get; set; }
		[JsonProperty("cur_pass")] public string CurPass { get; set; }
		[JsonProperty("id")] public string Id { get; set; }
		[JsonProperty("position")] public string Position { get; set; }
		[JsonProperty("admin")] public string Admin { get; set; }
		[JsonProperty("user")] public string User { get; set; }
		[JsonProperty("should")] public string Should { get; set; }
		[JsonProperty("define")] public string Define { get; set; }
		[JsonProperty("cancel")] public string Cancel { get; set; }
		[JsonProperty("apply")] public string Apply { get; set; }
		[JsonProperty("add")] public string Add { get; set; }
		/// <summary>
		/// The property and the key are both spelled password_compexity; changing the key without
		/// changing the JSON would leave this property null.
		/// </summary>
		[JsonProperty("password_compexity")] public string PasswordCompexity { get; set; }
		[JsonProperty("password_not_match")] public string PasswordNotMatch { get; set; }
		[JsonProperty("email_correct")] public string EmailCorrect { get; set; }
		[JsonProperty("edit")] public string Edit { get; set; }
		[JsonProperty("set_pass")] public string SetPass { get; set; }
		[JsonProperty("repeat_pass")] public string RepeatPass { get; set; }
		[JsonProperty("new_pass")] public string NewPass { get; set; }
	}

	/// <summary>
	/// Button labels for the assignment modal: cancel, assign and add_project.
	/// </summary>
	public class AssignmentModal 
	{
		[JsonProperty("cancel")] public string Cancel { get; set; }
		[JsonProperty("assign")] public string Assign { get; set; }
		[JsonProperty("add_project")] public string AddProject { get; set; }
	}

	/// <summary>
	/// Auth section: four strings plus an errors object that nests the login and password messages.
	/// </summary>
	public class Auth 
	{
		[JsonProperty("signout")] public string Signout { get; set; }
		[JsonProperty("signin")] public string Signin { get; set; }
		[JsonProperty("login")] public string Login { get; set; }
		[JsonProperty("password")] public string Password { get; set; }
		[JsonProperty("errors")] public Errors Errors { get; set; }
	}

	/// <summary>
	/// errors.login and errors.password are objects, not strings, so each one gets its own class
	/// below.
	/// </summary>
	public class Errors 
	{
		[JsonProperty("login")] public Login Login { get; set; }
		[JsonProperty("password")] public Password Password { get; set; }
	}

	public class Login
	{
		/// <summary>
		/// The C# name LoginRequired differs from the JSON key required; only the attribute string
		/// decides the match.
		/// </summary>
		[JsonProperty("required")] public string LoginRequired { get; set; }
	}

	public class Password
	{
		[JsonProperty("minlength")] public string Minlength { get; set; }
		/// <summary>
		/// Same pattern as Login: PasswordRequired reads the required key, next to minlength and
		/// specialcharacters.
		/// </summary>
		[JsonProperty("required")] public string PasswordRequired { get; set; }
		[JsonProperty("specialcharacters")] public string Specialcharacters { get; set; }
	}
	#endregion
}
