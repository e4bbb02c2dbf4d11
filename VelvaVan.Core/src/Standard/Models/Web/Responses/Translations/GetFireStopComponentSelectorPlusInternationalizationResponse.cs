/*
 * Defines the object graph Newtonsoft.Json builds from a translation document, rooted at
 * FSSelectorPSi18nTranslationModel. Each root property binds one top-level section key to a nested
 * class, and each nested class holds localized strings or further sections. Deserialization
 * creates a child object only when its key is present, so a missing section or label shows up as
 * null, and callers must check each level before drilling in. AppDetails backs three entries of
 * Steps, and TicketIcon backs both the root "ticket_icon" and Details' "new_service". The classes
 * hold data only, with no shared state or required call order.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    /// <summary>
    /// Keys here are display words containing spaces, such as "In Review". The attribute supplies
    /// key text that a C# identifier cannot contain.
    /// </summary>
    public class Markdown
    {
        [JsonProperty("Cancelled")]
        public string Cancelled { get; set; }

        [JsonProperty("Complete")]
        public string Complete { get; set; }

        [JsonProperty("In Review")]
        public string InReview { get; set; }

        [JsonProperty("In Progress")]
        public string InProgress { get; set; }

        [JsonProperty("Result")]
        public string Result { get; set; }

        [JsonProperty("Results")]
        public string Results { get; set; }

        [JsonProperty("Received")]
        public string Received { get; set; }

        [JsonProperty("Info Needed")]
        public string InfoNeeded { get; set; }
    }

    /// <summary>
    /// Holds Markdown's eight status keys plus seven more, such as Draft, Initial Request and
    /// Review Draft. The two classes are separate, so adding a status to one does not add it to the
    /// other.
    /// </summary>
    public class State
    {
        [JsonProperty("Accreditation")]
        public string Accreditation { get; set; }

        [JsonProperty("Cancelled")]
        public string Cancelled { get; set; }

        [JsonProperty("Clarification")]
        public string Clarification { get; set; }

        [JsonProperty("Complete")]
        public string Complete { get; set; }

        [JsonProperty("Draft")]
        public string Draft { get; set; }

        [JsonProperty("Info Needed")]
        public string InfoNeeded { get; set; }

        [JsonProperty("In Progress")]
        public string InProgress { get; set; }

        [JsonProperty("In Review")]
        public string InReview { get; set; }

        [JsonProperty("Initial")]
        public string Initial { get; set; }

        [JsonProperty("Initial Request")]
        public string InitialRequest { get; set; }

        [JsonProperty("Received")]
        public string Received { get; set; }

        [JsonProperty("Result")]
        public string Result { get; set; }

        [JsonProperty("Results")]
        public string Results { get; set; }

        [JsonProperty("Review")]
        public string Review { get; set; }

        [JsonProperty("Review Draft")]
        public string ReviewDraft { get; set; }
    }

    /// <summary>
    /// Each step entry is an object, not a string. "request" and "review_submit" reuse AppDetails,
    /// so all three carry name and status, while "results" maps to Results, which declares no
    /// status property.
    /// </summary>
    public class Steps
    {
        [JsonProperty("app_details")]
        public AppDetails AppDetails { get; set; }

        [JsonProperty("request")]
        public AppDetails Request { get; set; }

        [JsonProperty("results")]
        public Results Results { get; set; }

        [JsonProperty("review_submit")]
        public AppDetails ReviewSubmit { get; set; }
    }

    /// <summary>
    /// Shared shape for three entries in Steps, so changing it changes all three.
    /// </summary>
    public class AppDetails
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }

    public class Results
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }

        /// <summary>
        /// Root type; every section it references is filled only if its key appears at the top
        /// level of the JSON.
        /// </summary>
        public class FSSelectorPSi18nTranslationModel
    {
        [JsonProperty("project")] public Project Project { get; set; }
        [JsonProperty("details")] public Details Details { get; set; }
        [JsonProperty("clarification_step")] public ClarificationStep ClarificationStep { get; set; }
        [JsonProperty("carina_document")] public CarinaDocument CarinaDocument { get; set; }
        [JsonProperty("comment_block")] public CommentBlock CommentBlock { get; set; }
        [JsonProperty("document_comment")] public DocumentComment DocumentComment { get; set; }
        [JsonProperty("details_info")] public DetailsInfo DetailsInfo { get; set; }
        /// <summary>
        /// TicketIcon is also the type of Details.NewService, so a key added to TicketIcon is read
        /// in both places.
        /// </summary>
        [JsonProperty("ticket_icon")] public TicketIcon TicketIcon { get; set; }
        [JsonProperty("error_messages")] public ErrorMessages ErrorMessages { get; set; }
        [JsonProperty("user_lookup_modal")] public UserLookupModal UserLookupModal { get; set; }
        [JsonProperty("logging_viewer")] public LoggingViewer LoggingViewer { get; set; }
    }

    /// <summary>
    /// Labels for the document upload area. "drag-and-drop" is the one key here with hyphens, which
    /// the attribute supplies because a C# name cannot contain them.
    /// </summary>
    public class CarinaDocument
    {
        [JsonProperty("drop")]
        public string Drop { get; set; }

        [JsonProperty("browse")]
        public string Browse { get; set; }

        [JsonProperty("supported_files")]
        public string SupportedFiles { get; set; }

        [JsonProperty("drag-and-drop")]
        public string DragAndDrop { get; set; }

        [JsonProperty("or")]
        public string Or { get; set; }

        [JsonProperty("error_duplication")]
        public string ErrorDuplication { get; set; }
    }

    /// <summary>
    /// Keys mix styles: "project_types" is snake_case but "tradesTypes" is camelCase. Each
    /// attribute must keep the key exactly as the JSON writes it; "trades_types" would not match.
    /// </summary>
    public class ClarificationStep
    {
        [JsonProperty("project_types")]
        public ProjectTypes ProjectTypes { get; set; }

        [JsonProperty("tradesTypes")]
        public TradesTypes TradesTypes { get; set; }
    }

    public class ProjectTypes
    {
        [JsonProperty("new_construction")]
        public string NewConstruction { get; set; }

        [JsonProperty("renovation")]
        public string Renovation { get; set; }

        [JsonProperty("demolition")]
        public string Demolition { get; set; }
    }

    public class TradesTypes
    {
        [JsonProperty("heating")]
        public string Heating { get; set; }

        [JsonProperty("ventilation")]
        public string Ventilation { get; set; }

        [JsonProperty("cooling")]
        public string Cooling { get; set; }

        [JsonProperty("electric")]
        public string Electric { get; set; }

        [JsonProperty("plumbing")]
        public string Plumbing { get; set; }

        [JsonProperty("steam")]
        public string Steam { get; set; }
    }

    public class CommentBlock
    {
        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("add_button")]
        public string AddButton { get; set; }

        [JsonProperty("preloader")]
        public string Preloader { get; set; }

        [JsonProperty("unidentified")]
        public string Unidentified { get; set; }

        [JsonProperty("disabled_title")]
        public string DisabledTitle { get; set; }
    }

    /// <summary>
    /// Mixes nested sections (header, form, new_service, error) with flat strings. The nested ones
    /// stay null when their key is missing.
    /// </summary>
    public class Details
    {
        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("form")]
        public Form Form { get; set; }

        [JsonProperty("summary")]
        public string Summary { get; set; }

        [JsonProperty("info")]
        public string Info { get; set; }

        [JsonProperty("request")]
        public string Request { get; set; }

        [JsonProperty("clarification")]
        public string Clarification { get; set; }

        [JsonProperty("offer")]
        public string Offer { get; set; }

        [JsonProperty("accept")]
        public string Accept { get; set; }

        [JsonProperty("result")]
        public string Result { get; set; }

        [JsonProperty("share")]
        public string Share { get; set; }

        [JsonProperty("more")]
        public string More { get; set; }

        [JsonProperty("edit")]
        public string Edit { get; set; }

        [JsonProperty("cancel")]
        public string Cancel { get; set; }

        [JsonProperty("proceed")]
        public string Proceed { get; set; }

        /// <summary>
        /// Reuses TicketIcon, so the new-service labels are read from the same seven keys as the
        /// root "ticket_icon" section.
        /// </summary>
        [JsonProperty("new_service")]
        public TicketIcon NewService { get; set; }

        /// <summary>
        /// The property name differs from the "error" key, and only the attribute links them.
        /// Renaming the property is harmless, but editing the key text breaks the mapping.
        /// </summary>
        [JsonProperty("error")]
        public ErrorMessage ErrorMessageInstance { get; set; }
    }

    /// <summary>
    /// Flat labels for the request form. Its "browse" key is separate from CarinaDocument's
    /// "browse", so each section needs its own value.
    /// </summary>
    public class Form
    {
        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("contact_person")]
        public string ContactPerson { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("role")]
        public string Role { get; set; }

        [JsonProperty("primary_request_contact")]
        public string PrimaryRequestContact { get; set; }

        [JsonProperty("composer")]
        public string Composer { get; set; }

        [JsonProperty("project_contact")]
        public string ProjectContact { get; set; }

        [JsonProperty("additional_contact")]
        public string AdditionalContact { get; set; }

        [JsonProperty("done")]
        public string Done { get; set; }

        [JsonProperty("add_contact")]
        public string AddContact { get; set; }

        [JsonProperty("new_contact")]
        public string NewContact { get; set; }

        [JsonProperty("recent_used")]
        public string RecentUsed { get; set; }

        [JsonProperty("invalid_email")]
        public string InvalidEmail { get; set; }

        [JsonProperty("user_can_not_be_added")]
        public string UserCanNotBeAdded { get; set; }

        [JsonProperty("user_not_found")]
        public string UserNotFound { get; set; }

        [JsonProperty("project_name")]
        public string ProjectName { get; set; }

        [JsonProperty("project_start_date")]
        public string ProjectStartDate { get; set; }

        [JsonProperty("project_crm_id")]
        public string ProjectCrmId { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("state_region")]
        public string StateRegion { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("postal_zip")]
        public string PostalZip { get; set; }

        [JsonProperty("browse")]
        public string Browse { get; set; }

        [JsonProperty("browse_info_1")]
        public string BrowseInfo1 { get; set; }

        [JsonProperty("browse_info_2")]
        public string BrowseInfo2 { get; set; }
    }

    /// <summary>
    /// Keys mix camelCase (dueDate, daysLeft) and snake_case (request_name), so each attribute's
    /// text must follow the JSON exactly.
    /// </summary>
    public class Header
    {
        [JsonProperty("user")]
        public string User { get; set; }

        [JsonProperty("dueDate")]
        public string DueDate { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("daysLeft")]
        public string DaysLeft { get; set; }

        [JsonProperty("created")]
        public string Created { get; set; }

        [JsonProperty("by")]
        public string By { get; set; }

        [JsonProperty("request_name")]
        public string RequestName { get; set; }

        [JsonProperty("alphanumeric")]
        public string Alphanumeric { get; set; }

        [JsonProperty("request")]
        public string Request { get; set; }
    }

    public class TicketIcon
    {
        [JsonProperty("cs")]
        public string Cs { get; set; }

        [JsonProperty("ej")]
        public string Ej { get; set; }

        /// <summary>
        /// NullValueHandling.Ignore applies to this key only. When serializing, a null Revision is
        /// left out of the output; when deserializing, a JSON null is skipped and the property
        /// keeps its current value.
        /// </summary>
        [JsonProperty("revision", NullValueHandling = NullValueHandling.Ignore)]
        public string Revision { get; set; }

        [JsonProperty("letters")]
        public string Letters { get; set; }

        [JsonProperty("questions")]
        public string Questions { get; set; }

        [JsonProperty("stamp")]
        public string Stamp { get; set; }

        [JsonProperty("warranty")]
        public string Warranty { get; set; }
    }
}
