/*
 * Binds toast and confirmation texts for solution and instance actions from JSON by key. Most
 * actions come as a one/many pair, such as added_one_success and added_many_success, and the class
 * stores both strings without choosing between them. Every property is a plain string, and a
 * missing key leaves it null.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class ToastMessages
    {
        [JsonProperty("solution_updated_success")]
        public string SolutionUpdatedSuccess { get; set; }
        [JsonProperty("ok")]
        public string Ok { get; set; }
        [JsonProperty("added_one_success")]
        public string AddedOneSuccess { get; set; }
        [JsonProperty("added_many_success")]
        public string AddedManySuccess { get; set; }
        [JsonProperty("deleted_one_success")]
        public string DeletedOneSuccess { get; set; }
        [JsonProperty("deleted_many_success")]
        public string DeletedManySuccess { get; set; }
        [JsonProperty("deleted_many_warning")]
        public string DeletedManyWarning { get; set; }
        [JsonProperty("undo")]
        public string Undo { get; set; }
        [JsonProperty("instance_updated_success")]
        public string InstanceUpdatedSuccess { get; set; }
        /// <summary>
        /// The delete confirmation and title keys are split the same one/many way as the success
        /// keys above, giving four such delete texts plus a separate one for deleting the solution.
        /// </summary>
        [JsonProperty("delete_one_confirm")]
        public string DeleteOneConfirm { get; set; }
        [JsonProperty("delete_many_confirm")]
        public string DeleteManyConfirm { get; set; }
        [JsonProperty("delete_solution_confirm")]
        public string DeleteSolutionConfirm { get; set; }
        [JsonProperty("delete_solution_success")]
        public string DeleteSolutionSuccess { get; set; }
        [JsonProperty("delete_one_title")]
        public string DeleteOneTitle { get; set; }
        [JsonProperty("delete_many_title")]
        public string DeleteManyTitle { get; set; }
        [JsonProperty("assign_one_to_level")]
        public string AssignOneToLevel { get; set; }
        [JsonProperty("assign_many_to_level")]
        public string AssignManyToLevel { get; set; }
    }
}
