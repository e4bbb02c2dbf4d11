/*
 * Plain property bags that Newtonsoft.Json fills from a translations payload, with each
 * JsonProperty attribute binding a C# property to one JSON key, so the key text decides where a
 * value lands. Ticket is the root of one block and nests TicketStates, TicketMenu, Checkboxes and
 * UploadFiles. CreateTicketPanel is reached through TemperaturesTickets and nests ChecklistForm
 * and Confirmation. Checkboxes is shared by Ticket and ChecklistForm, so a key added to it is
 * looked for under both. No member holds logic or validation, and any key absent from the JSON
 * leaves its property null.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{

    /// <summary>
    /// Holds one string per JSON key. If a key in the payload is renamed, the matching property
    /// stays null; with Newtonsoft's default settings deserialization does not fail.
    /// </summary>
    public class Ticket
    {
        [JsonProperty("summary")] public string	Summary { get; set; }
        /// <summary>
        /// Created, Modified and Deadline are typed as string, so the payload text is kept verbatim
        /// and nothing here parses it as a date.
        /// </summary>
        [JsonProperty("created")] public string	Created { get; set; }
        [JsonProperty("modified")] public string	Modified { get; set; }
        [JsonProperty("deadline")] public string	Deadline { get; set; }
        [JsonProperty("description")] public string	Description { get; set; }
        [JsonProperty("items_title")] public string	ItemsTitle { get; set; }
        /// <summary>
        /// States, Validation, Tabs, Menu, Checkboxes and UploadFiles are nested objects. When
        /// their key is missing or null, the whole sub-object is null, so a reader must check it
        /// before touching its members.
        /// </summary>
        [JsonProperty("states")] public TicketStates States { get; set; }
        [JsonProperty("validation")] public SolutionValidation	Validation { get; set; }
        [JsonProperty("tabs")] public SolutionTabs	Tabs { get; set; }
        [JsonProperty("menu")] public TicketMenu Menu { get; set; }
        [JsonProperty("checkboxes")] public Checkboxes Checkboxes { get; set; }
        [JsonProperty("days")] public string Days { get; set; }
        [JsonProperty("not_found")] public string	NotFound { get; set; }
        [JsonProperty("assigned")] public string	Assigned { get; set; }
        [JsonProperty("type")] public string	Type { get; set; }
        [JsonProperty("customer")] public string	Customer { get; set; }
        [JsonProperty("customer_contact")] public string	CustomerContact { get; set; }
        [JsonProperty("organization")] public string	Organization { get; set; }
        [JsonProperty("customer_email")] public string	CustomerEmail { get; set; }
        [JsonProperty("service_offer")] public string	ServiceOffer { get; set; }
        [JsonProperty("offer")] public string	Offer { get; set; }
        [JsonProperty("estimated_time")] public string	EstimatedTime { get; set; }
        [JsonProperty("estimated_cost")] public string	EstimatedCost { get; set; }
        [JsonProperty("upload_files")] public UploadFiles	UploadFiles	{ get; set; }
        [JsonProperty("send_offer")] public string	SendOffer	    { get; set; }
    }

    /// <summary>
    /// Both Ticket.Checkboxes and ChecklistForm.Checkboxes use this type, so one key set serves
    /// both JSON blocks, and keys a block lacks simply stay null.
    /// </summary>
    public class Checkboxes
    {
        [JsonProperty("heating")] public string Heating                                 { get; set; }
        [JsonProperty("ventilation")] public string Ventilation                         { get; set; }
        [JsonProperty("cooling")] public string Cooling                                 { get; set; }
        [JsonProperty("electric")] public string Electric                               { get; set; }
        [JsonProperty("plumbing")] public string Plumbing                               { get; set; }
        [JsonProperty("steam")] public string Steam                                     { get; set; }
        /// <summary>
        /// NullValueHandling.Ignore applies only to Custom. On serialization a null Custom is left
        /// out of the output instead of being written as null. On deserialization a JSON null for
        /// it is skipped, so the property keeps its current value.
        /// </summary>
        [JsonProperty("custom", NullValueHandling = NullValueHandling.Ignore)] 
            public string Custom                                                        { get; set; }
        [JsonProperty("building_sections")] public string BuildingSections              { get; set; }
        [JsonProperty("sectional_drawings")] public string SectionalDrawings            { get; set; }
        [JsonProperty("floor_plan")] public string FloorPlan                            { get; set; }
        [JsonProperty("special_corrosion_resistance")] public string SpecialCorrosionResistance            { get; set; }
        [JsonProperty("dynamic_loading")] public string DynamicLoading                  { get; set; }
        [JsonProperty("thermal_expansion")] public string ThermalExpansion              { get; set; }
        [JsonProperty("pipe_insulation")] public string PipeInsulation                  { get; set; }
        [JsonProperty("seismic_resistant_design")] public string SeismicResistantDesign { get; set; }
        [JsonProperty("avoid_condensation")] public string AvoidCondensation            { get; set; }
    }

    public class TicketMenu
    {
        [JsonProperty("archive")] public string	Archive	{ get; set; }
    }

    /// <summary>
    /// Unlike the rest of the file, these keys are camelCase. A snake_case key such as in_progress
    /// would not bind here, and PendingSoAccept still maps to pendingSOAccept through its
    /// attribute.
    /// </summary>
    public class TicketStates
    {
        [JsonProperty("created")] public string	Created	{ get; set; }
        [JsonProperty("serviceRequest")] public string	ServiceRequest	{ get; set; }
        [JsonProperty("checklistPending")] public string	ChecklistPending	{ get; set; }
        [JsonProperty("serviceOffer")] public string	ServiceOffer	{ get; set; }
        [JsonProperty("pendingSOAccept")] public string	PendingSoAccept	{ get; set; }
        [JsonProperty("hwOffer")] public string	HwOffer	{ get; set; }
        [JsonProperty("completed")] public string	Completed	{ get; set; }
        [JsonProperty("discontinued")] public string	Discontinued	{ get; set; }
        [JsonProperty("paused")] public string	Paused	{ get; set; }
        [JsonProperty("inProgress")] public string	InProgress	{ get; set; }
    }

    public class UploadFiles
    {
        [JsonProperty("title")]	public string Title	{ get; set; }
        [JsonProperty("drop_text")]	public string DropText	{ get; set; }
        [JsonProperty("browse")]	public string Browse	{ get; set; }
    }

    /// <summary>
    /// Wraps CreateTicketPanel under create_ticket_panel, so the panel's keys must sit one level
    /// down in the JSON to bind.
    /// </summary>
    public class TemperaturesTickets
    {
        [JsonProperty("create_ticket_panel")] 
        public CreateTicketPanel CreateTicketPanel { get; set; }
    }

    /// <summary>
    /// Mixes plain string labels with three nested objects at the end. Validation is typed as
    /// Login, so its JSON is read with Login's key mapping rather than Ticket's SolutionValidation.
    /// </summary>
    public class CreateTicketPanel
    {
        [JsonProperty("title")]	public string Title	{ get; set; }
        [JsonProperty("submit_button")]	public string SubmitButton	{ get; set; }
        [JsonProperty("done_button")]	public string DoneButton	{ get; set; }
        [JsonProperty("provide_service_to")]	public string ProvideServiceTo	{ get; set; }
        [JsonProperty("contact_person")]	public string ContactPerson	{ get; set; }
        [JsonProperty("select_user")]	public string SelectUser	{ get; set; }
        [JsonProperty("email_address")]	public string EmailAddress	{ get; set; }
        [JsonProperty("position")]	public string Position	{ get; set; }
        [JsonProperty("name")]	public string Name	{ get; set; }
        [JsonProperty("create")]	public string Create	{ get; set; }
        [JsonProperty("assign")]	public string Assign	{ get; set; }
        [JsonProperty("default_name")]	public string DefaultName	{ get; set; }
        [JsonProperty("email")]	public string Email	{ get; set; }
        [JsonProperty("phone")]	public string Phone	{ get; set; }
        [JsonProperty("date")]	public string Date	{ get; set; }
        [JsonProperty("provide")]	public string Provide	{ get; set; }
        [JsonProperty("drop")]	public string Drop	{ get; set; }
        [JsonProperty("browse")]	public string Browse	{ get; set; }
        [JsonProperty("permission_warning")]	public string PermissionWarning	{ get; set; }
        [JsonProperty("preloader")]	public string Preloader	{ get; set; }
        [JsonProperty("validation")]	public Login Validation	{ get; set; }
        /// <summary>
        /// ChecklistForm reuses Checkboxes, so the same sixteen keys, heating through
        /// avoid_condensation, are looked for under checklist_form.checkboxes as under Ticket's
        /// checkboxes.
        /// </summary>
        [JsonProperty("checklist_form")]	public ChecklistForm ChecklistForm	{ get; set; }
        [JsonProperty("confirmation")]	public Confirmation Confirmation	{ get; set; }
    }

    public class ChecklistForm
    {
        [JsonProperty("title")]	public string Title	{ get; set; }
        [JsonProperty("title_description")]	public string TitleDescription	{ get; set; }
        [JsonProperty("description")]	public string Description	{ get; set; }
        [JsonProperty("according_to")]	public string AccordingTo	{ get; set; }
        [JsonProperty("checkboxes")]	public Checkboxes Checkboxes	{ get; set; }
    }

    /// <summary>
    /// Holds message_start and message_end as two separate strings. Nothing here joins them, so any
    /// text placed between them is up to the caller.
    /// </summary>
    public class Confirmation
    {
        [JsonProperty("elteza_reps")]	public string EltezaReps	    { get; set; }
        [JsonProperty("message_start")]	public string MessageStart	{ get; set; }
        [JsonProperty("message_end")]	public string MessageEnd	{ get; set; }
    }
    
    public class Titan
    {
        [JsonProperty("mep_support_selector")]	public string MepSupportSelector	{ get; set; }
    }

    /// <summary>
    /// A stand-alone label set that no other class in this file nests, each string bound to its own
    /// snake_case key.
    /// </summary>
    public class ValidateUser
    {
        [JsonProperty("invalid_user")]	public string InvalidUser	{ get; set; }
        [JsonProperty("invalid_email")]	public string InvalidEmail	{ get; set; }
        [JsonProperty("user_can_not_be_added")]	public string UserCanNotBeAdded	{ get; set; }
        [JsonProperty("user_not_found")]	public string UserNotFound	{ get; set; }
        [JsonProperty("search")]	public string Search	{ get; set; }
        [JsonProperty("submit")]	public string Submit	{ get; set; }
    }
}
