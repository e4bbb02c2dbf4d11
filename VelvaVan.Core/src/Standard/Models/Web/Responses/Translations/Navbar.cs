/*
 * Binds the navigation bar and several other translation groups from JSON by key. Navbar holds
 * flat labels. Notifications nests Toast, Card and three Profservices objects; Toast and Card each
 * nest the shared Action class, and Toast reaches SearchResultColumn through EntitiesClass.
 * PersonalSettings, Privacy and Project are separate roots for their own groups, with Buttons,
 * Tracking and Marketing nested beneath them. Because one class is reused for several keys, those
 * keys must carry the same JSON shape.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class Navbar
    {
        [JsonProperty("home")]
        public string Home { get; set; }
        [JsonProperty("isb")]
        public string Isb { get; set; }
        /// <summary>
        /// JsonProperty lets the key contain spaces, which no C# name can; "welcome home" below
        /// works the same way.
        /// </summary>
        [JsonProperty("elteza carina design system")]
        public string EltezaCarinaDesignSystem { get; set; }
        [JsonProperty("project-dashboard")]
        public string ProjectDashboard { get; set; }
        [JsonProperty("dashboards")]
        public string Dashboards { get; set; }
        [JsonProperty("login")]
        public string Login { get; set; }
        [JsonProperty("orion")]
        public string Orion { get; set; }
        [JsonProperty("welcome home")]
        public string WelcomeHome { get; set; }
        [JsonProperty("add_new")]
        public string AddNew { get; set; }
        [JsonProperty("list")]
        public string List { get; set; }
        [JsonProperty("projects")]
        public string Projects { get; set; }
        [JsonProperty("scenarios")]
        public string Scenarios { get; set; }
    }

    /// <summary>
    /// Solutions, Projects and Profservices all use the Profservices class, so each of those three
    /// keys is read as an object holding "new" and "created" labels.
    /// </summary>
    public class Notifications
    {
        [JsonProperty("toast")]
        public Toast Toast { get; set; }
        [JsonProperty("solutions")]
        public Profservices Solutions { get; set; }
        [JsonProperty("projects")]
        public Profservices Projects { get; set; }
        [JsonProperty("profservices")]
        public Profservices Profservices { get; set; }
        [JsonProperty("card")]
        public Card Card { get; set; }
    }

    public class Card
    {
        [JsonProperty("project")]
        public string Project { get; set; }
        [JsonProperty("solution")]
        public string Solution { get; set; }
        [JsonProperty("document")]
        public string Document { get; set; }
        [JsonProperty("profservice")]
        public string Profservice { get; set; }
        [JsonProperty("level")]
        public string Level { get; set; }
        /// <summary>
        /// Upper-case keys such as "MEP" and "TICKET" are written back in upper case on
        /// serialization, exactly as given here.
        /// </summary>
        [JsonProperty("MEP")]
        public string Mep { get; set; }
        [JsonProperty("comment")]
        public string Comment { get; set; }
        [JsonProperty("TICKET")]
        public string Ticket { get; set; }
        [JsonProperty("anonymous")]
        public string Anonymous { get; set; }
        /// <summary>
        /// Card and Toast both point to this Action class, so their two JSON objects share one set
        /// of five keys.
        /// </summary>
        [JsonProperty("action")]
        public Action Action { get; set; }
    }

    /// <summary>
    /// The name matches System.Action, so code that imports both System and this namespace has to
    /// qualify which one it means.
    /// </summary>
    public class Action
    {
        [JsonProperty("create")]
        public string Create { get; set; }
        [JsonProperty("update")]
        public string Update { get; set; }
        [JsonProperty("shared")]
        public string Shared { get; set; }
        [JsonProperty("delete")]
        public string Delete { get; set; }
        [JsonProperty("error")]
        public string Error { get; set; }
    }

    /// <summary>
    /// Shared by three keys of Notifications, so a change here changes how all three are read.
    /// </summary>
    public class Profservices
    {
        [JsonProperty("new")]
        public string New { get; set; }
        [JsonProperty("created")]
        public string Created { get; set; }
    }

    public class Toast
    {
        [JsonProperty("by")]
        public string By { get; set; }
        [JsonProperty("action")]
        public Action Action { get; set; }
        [JsonProperty("entities")]
        public EntitiesClass Entities { get; set; }
    }

    /// <summary>
    /// Holds the entity labels of a toast; Level and Column below differ from the other properties
    /// in how nulls are handled.
    /// </summary>
    public class EntitiesClass
    {
        [JsonProperty("project")]
        public string Project { get; set; }
        [JsonProperty("solution")]
        public string Solution { get; set; }
        [JsonProperty("document")]
        public string Document { get; set; }
        [JsonProperty("profservice")]
        public string Profservice { get; set; }
        /// <summary>
        /// NullValueHandling.Ignore drops the key from serialized output when Level is null, while
        /// the four properties above are written as "key": null. When reading, an explicit null in
        /// the JSON is skipped and the property keeps its current value.
        /// </summary>
        [JsonProperty("level", NullValueHandling = NullValueHandling.Ignore)]
        public string Level { get; set; }
        /// <summary>
        /// Uses the same null handling as Level. For example, an EntitiesClass with only Project
        /// set serializes four keys (project, solution, document and profservice) and has no
        /// "level" or "column" entry.
        /// </summary>
        [JsonProperty("column", NullValueHandling = NullValueHandling.Ignore)]
        public SearchResultColumn Column { get; set; }
    }

    /// <summary>
    /// Column headings for search results, reached through Toast.Entities.Column; this is a
    /// different class from SolutionColumn, whose keys differ.
    /// </summary>
    public class SearchResultColumn
    {
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("recent")]
        public string Recent { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("address")]
        public string Address { get; set; }
        [JsonProperty("created")]
        public string Created { get; set; }
        [JsonProperty("modified")]
        public string Modified { get; set; }
    }

    public class PersonalSettings
    {
        [JsonProperty("page_title")]
        public string PageTitle { get; set; }
        /// <summary>
        /// A nested object read into Buttons, whose keys include the two legal text entries as well
        /// as the button labels.
        /// </summary>
        [JsonProperty("buttons")]
        public Buttons Buttons { get; set; }
        [JsonProperty("preloader")]
        public string Preloader { get; set; }
        [JsonProperty("personal")]
        public string Personal { get; set; }
        [JsonProperty("regional_settings")]
        public string RegionalSettings { get; set; }
        [JsonProperty("organization")]
        public string Organization { get; set; }
        [JsonProperty("organization_name")]
        public string OrganizationName { get; set; }
        [JsonProperty("organization_contacts")]
        public string OrganizationContacts { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
        [JsonProperty("phone")]
        public string Phone { get; set; }
        [JsonProperty("country")]
        public string Country { get; set; }
        [JsonProperty("currency")]
        public string Currency { get; set; }
        [JsonProperty("units")]
        public string Units { get; set; }
        [JsonProperty("languages")]
        public string Languages { get; set; }
        [JsonProperty("workflow_region")]
        public string WorkflowRegion { get; set; }
        [JsonProperty("timezone")]
        public string Timezone { get; set; }
    }

    public class Buttons
    {
        [JsonProperty("save")]
        public string Save { get; set; }
        [JsonProperty("cancel")]
        public string Cancel { get; set; }
        [JsonProperty("back")]
        public string Back { get; set; }
        [JsonProperty("next")]
        public string Next { get; set; }
        [JsonProperty("save_as_draft")]
        public string SaveAsDraft { get; set; }
        [JsonProperty("submit")]
        public string Submit { get; set; }
        [JsonProperty("review")]
        public string Review { get; set; }
        [JsonProperty("legal_text_1")]
        public string LegalText1 { get; set; }
        [JsonProperty("legal_text_2")]
        public string LegalText2 { get; set; }
    }

    /// <summary>
    /// The entries under "tracking", "marketing", "policy" and "rights" are nested objects, and the
    /// last three share the Marketing class with its label and link keys.
    /// </summary>
    public class Privacy
    {
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("ok")]
        public string Ok { get; set; }
        [JsonProperty("cancel")]
        public string Cancel { get; set; }
        [JsonProperty("tracking")]
        public Tracking Tracking { get; set; }
        [JsonProperty("marketing")]
        public Marketing Marketing { get; set; }
        [JsonProperty("policy")]
        public Marketing Policy { get; set; }
        [JsonProperty("rights")]
        public Marketing Rights { get; set; }
        [JsonProperty("data_subject")]
        public string DataSubject { get; set; }
        [JsonProperty("personal_data")]
        public string PersonalData { get; set; }
        /// <summary>
        /// C# forbids a member with the same name as its enclosing class, so the "privacy" key
        /// binds to PrivacyPrivacy instead.
        /// </summary>
        [JsonProperty("privacy")]
        public string PrivacyPrivacy { get; set; }
        [JsonProperty("privacy_policy")]
        public string PrivacyPolicy { get; set; }
        [JsonProperty("track_descr")]
        public string TrackDescr { get; set; }
    }

    /// <summary>
    /// Read for three Privacy keys, so each of those JSON objects binds through the same label and
    /// link keys.
    /// </summary>
    public class Marketing
    {
        [JsonProperty("label")]
        public string Label { get; set; }
        [JsonProperty("link")]
        public string Link { get; set; }
    }

    public class Tracking
    {
        [JsonProperty("label")]
        public string Label { get; set; }
        [JsonProperty("footnote")]
        public string Footnote { get; set; }
    }

    public class Project
    {
        [JsonProperty("empty")]
        public string Empty { get; set; }
        [JsonProperty("new")]
        public string New { get; set; }
        [JsonProperty("add_new")]
        public string AddNew { get; set; }
        [JsonProperty("name")]
        public Name Name { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("edit-project")]
        public EditProjectClass EditProject { get; set; }
        /// <summary>
        /// The same rule as in Privacy applies: the "project" key cannot bind to a member named
        /// Project inside Project, hence ProjectProject.
        /// </summary>
        [JsonProperty("project")]
        public string ProjectProject { get; set; }
        /// <summary>
        /// The type argument ContactPerson determines how Newtonsoft.Json reads the "create"
        /// object, so changing it changes the binding.
        /// </summary>
        [JsonProperty("create")]
        public Create<ContactPerson> Create { get; set; }
    }
}
