/*
 * Binds the solution detail view's translation JSON. SolutionDetails holds flat labels and nests
 * EditSolution, ModalButtons, ToastMessages, VcParams and a CarinaUiDocumentation value, each
 * filled from its key. The "bom" entry is typed as object, so it is not bound to the Bom class
 * declared next; a caller that wants Bom's fields has to convert it after deserialization.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class SolutionDetails
    {
        /// <summary>
        /// The keys "open_in_BOM" and "instance_ID" mix case, so their JsonProperty names must keep
        /// that case to round-trip unchanged.
        /// </summary>
        [JsonProperty("open_in_BOM")]
        public string OpenInBom { get; set; }
        [JsonProperty("instances")]
        public string Instances { get; set; }
        [JsonProperty("firestop_selector")]
        public string FirestopSelector { get; set; }
        [JsonProperty("solution_parameters")]
        public string SolutionParameters { get; set; }
        [JsonProperty("no_parameters")]
        public string NoParameters { get; set; }
        [JsonProperty("preview")]
        public string Preview { get; set; }
        [JsonProperty("download")]
        public string Download { get; set; }
        [JsonProperty("delete_solution")]
        public string DeleteSolution { get; set; }
        [JsonProperty("instance_ID")]
        public string InstanceId { get; set; }
        [JsonProperty("assign_to_hierarchy")]
        public string AssignToHierarchy { get; set; }
        [JsonProperty("delete")]
        public string Delete { get; set; }
        [JsonProperty("approval")]
        public string Approval { get; set; }
        [JsonProperty("none")]
        public string None { get; set; }
        /// <summary>
        /// Because it is typed as object, Newtonsoft.Json stores the raw value: a JObject when the
        /// JSON holds an object, a string when it holds text, and null when the key is missing. For
        /// example, reading Bom's "item" label first takes a conversion such as
        /// ToObject&lt;Bom&gt;().
        /// </summary>
        [JsonProperty("bom")]
        public object Bom { get; set; }
        [JsonProperty("add_instance")]
        public CarinaUiDocumentation AddInstance { get; set; }
        [JsonProperty("edit_solution")]
        public EditSolution EditSolution { get; set; }
        [JsonProperty("modal_buttons")]
        public ModalButtons ModalButtons { get; set; }
        [JsonProperty("toast_messages")]
        public ToastMessages ToastMessages { get; set; }
        [JsonProperty("vc_params")]
        public VcParams VcParams { get; set; }
    }

    /// <summary>
    /// Nineteen string labels bound by key, describing the object under SolutionDetails' "bom" key;
    /// it is reached through explicit conversion because that property is typed object.
    /// </summary>
    public class Bom
    {
        [JsonProperty("item")]
        public string Item { get; set; }
        [JsonProperty("pcs")]
        public string Pcs { get; set; }
        [JsonProperty("pcs_per_box")]
        public string PcsPerBox { get; set; }
        [JsonProperty("boxes_required")]
        public string BoxesRequired { get; set; }
        [JsonProperty("no_instances")]
        public string NoInstances { get; set; }
        [JsonProperty("no_levels")]
        public string NoLevels { get; set; }
        [JsonProperty("no_products")]
        public string NoProducts { get; set; }
        [JsonProperty("product")]
        public string Product { get; set; }
        [JsonProperty("volume")]
        public string Volume { get; set; }
        [JsonProperty("instances")]
        public string Instances { get; set; }
        [JsonProperty("waste")]
        public string Waste { get; set; }
        [JsonProperty("total")]
        public string Total { get; set; }
        [JsonProperty("typical")]
        public string Typical { get; set; }
        [JsonProperty("linked_solutions")]
        public string LinkedSolutions { get; set; }
        [JsonProperty("warning_message")]
        public string WarningMessage { get; set; }
        [JsonProperty("reset_parameters")]
        public string ResetParameters { get; set; }
        /// <summary>
        /// The key "Typical_PDF" starts with a capital letter, unlike "typical" above, and the two
        /// are separate keys.
        /// </summary>
        [JsonProperty("Typical_PDF")]
        public string TypicalPdf { get; set; }
        [JsonProperty("bom_project_name")]
        public string BomProjectName { get; set; }
        [JsonProperty("bom_unassigned")]
        public string BomUnassigned { get; set; }
    }
}
