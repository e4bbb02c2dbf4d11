/*
 * Holds the text strings for the add/edit project form, read from a JSON translation object by
 * Newtonsoft.Json. Each property binds through the key in its JsonProperty attribute, not through
 * its C# name. EditProjectClass is the root; its contact_person and validation keys must hold JSON
 * objects, which bind into ContactPerson and EditProjectValidation, while every other member is a
 * plain string. A key absent from the JSON leaves its property null, so a nested group such as
 * ContactPerson must be checked for null before its members are read.
 */
namespace VelvaVan.Standard.Models.Web.Responses.Translations
{

    /// <summary>
    /// Carries the add-project-header/add-project-button and
    /// edit-project-header/edit-project-button keys side by side, so one object supplies the
    /// strings for both headers and both buttons.
    /// </summary>
    public class EditProjectClass
    {

        [Newtonsoft.Json.JsonPropertyAttribute("add-project-header")]
        public string AddProjectHeader { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name-label")]
        public string NameLabel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("type-label")]
        public string TypeLabel { get; set; }

        /// <summary>
        /// This key is spelled with an underscore, unlike the hyphenated label keys around it. The
        /// JSON must use start_date, apart from letter case, which Newtonsoft matches through its
        /// case-insensitive fallback; a start-date key would not bind.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("start_date")]
        public string StartDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("end_date")]
        public string EndDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("summary-label")]
        public string SummaryLabel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("country-label")]
        public string CountryLabel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("us-state-label")]
        public string UsStateLabel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("city-label")]
        public string CityLabel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("state-label")]
        public string StateLabel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("address-1-label")]
        public string Address1Label { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("address-2-label")]
        public string Address2Label { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("zip-code-label")]
        public string ZipCodeLabel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("document-title")]
        public string DocumentTitle { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("add-project-button")]
        public string AddProjectButton { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("edit-project-header")]
        public string EditProjectHeader { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("edit-project-button")]
        public string EditProjectButton { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("preloader")]
        public string Preloader { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("upload_file")]
        public string UploadFile { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("upload_image")]
        public string UploadImage { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("portfolio-label")]
        public string PortfolioLabel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("delete_image")]
        public string DeleteImage { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("company")]
        public string Company { get; set; }

        /// <summary>
        /// Nested object, not a string: the value under contact_person must be a JSON object whose
        /// name, position, email, phone and assign keys fill ContactPerson.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("contact_person")]
        public ContactPerson ContactPerson { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("volume")]
        public string Volume { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("currency")]
        public string Currency { get; set; }

        /// <summary>
        /// A camelCase key, a third spelling style in this type beside hyphens and underscores; the
        /// JSON must match it as written.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("crmProjectId")]
        public string CrmProjectId { get; set; }

        /// <summary>
        /// Nested object of validation messages; it is null when the translation JSON has no
        /// validation key.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("validation")]
        public EditProjectValidation Validation { get; set; }

    }

    public class ContactPerson
    {

        [Newtonsoft.Json.JsonPropertyAttribute("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("position")]
        public string Position { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("email")]
        public string Email { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("phone")]
        public string Phone { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("assign")]
        public string Assign { get; set; }

    }

    /// <summary>
    /// Each member is the text of a message, not a validation rule; the JSON key required binds to
    /// ValidationRequired, so code reads that message under this C# name.
    /// </summary>
    public class EditProjectValidation
    {

        [Newtonsoft.Json.JsonPropertyAttribute("alphanumeric")]
        public string Alphanumeric { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("required")]
        public string ValidationRequired { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("unique")]
        public string Unique { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("greaterThan")]
        public string GreaterThan { get; set; }

    }

    /// <summary>
    /// Two message strings; the JSON key required binds to NameRequired and simple binds to Simple.
    /// </summary>
    public class Name
    {

        [Newtonsoft.Json.JsonPropertyAttribute("required")]
        public string NameRequired { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("simple")]
        public string Simple { get; set; }
    }

}
