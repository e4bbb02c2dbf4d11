/*
 * Binds the solution view's translation JSON. Solution holds flat labels and nests SolutionColumn,
 * SolutionTabs, Types, ActionMenu, SolutionValidation, ManageModal and SolutionStates, each filled
 * from the object under its key. SolutionsWidget is a separate root whose menu uses
 * ProjectsNavigationMenu. A missing key leaves its property null, and a missing nested object
 * leaves its whole group out of reach.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class Solution
    {
        [JsonProperty("add_service")]
        public string AddService { get; set; }
        
        [JsonProperty("add_solution")]
        public string AddSolution { get; set; }
        
        [JsonProperty("summary")]
        public string Summary { get; set; }
        
        [JsonProperty("back_link")]
        public string BackLink { get; set; }
        
        [JsonProperty("preloader")]
        public string Preloader { get; set; }
        
        [JsonProperty("add_items")]
        public string AddItems { get; set; }
        
        [JsonProperty("generate_bom")]
        public string GenerateBom { get; set; }

        [JsonProperty("bom_error")]
        public string BomError { get; set; }
        
        /// <summary>
        /// Numbered keys bind by their literal names; renaming either attribute without changing
        /// the JSON leaves that property null.
        /// </summary>
        [JsonProperty("message1")]
        public string Message1 { get; set; }
        
        [JsonProperty("message2")]
        public string Message2 { get; set; }
        
        [JsonProperty("description")]
        public string Description { get; set; }
        
        [JsonProperty("created")]
        public string Created { get; set; }
        
        [JsonProperty("modified")]
        public string Modified { get; set; }
        
        [JsonProperty("by")]
        public string By { get; set; }
        
        [JsonProperty("items")]
        public string Items { get; set; }
        
        [JsonProperty("to_dashboard")]
        public string ToDashboard { get; set; }
        
        [JsonProperty("not_found")]
        public string NotFound { get; set; }
        
        /// <summary>
        /// Solution and ManageModal each carry their own "unassigned" key, so the same word can
        /// differ between the page and its modal.
        /// </summary>
        [JsonProperty("unassigned")]
        public string Unassigned { get; set; }
        
        [JsonProperty("types")]
        public Types Types { get; set; }
        
        /// <summary>
        /// Read as SolutionColumn, which is a different class from SearchResultColumn in Navbar.cs
        /// with different keys.
        /// </summary>
        [JsonProperty("column")]
        public SolutionColumn Column { get; set; }
        
        [JsonProperty("tabs")]
        public SolutionTabs Tabs { get; set; }
        
        /// <summary>
        /// The dashboard's action menu type, with the same keys.
        /// </summary>
        [JsonProperty("action_menu")]
        public ActionMenu ActionMenu { get; set; }

	    /// <summary>
	    /// Holds one message per validation rule; only the alphanumeric rule has a key here, so no
	    /// other rule gets text from this object.
	    /// </summary>
	    [JsonProperty("validation")] 
        public SolutionValidation Validation { get; set; }

	    [JsonProperty("manage_modal")] 
        public ManageModal ManageModal { get; set; }

	    [JsonProperty("states")] 
        public SolutionStates States { get; set; }
    }
    
    /// <summary>
    /// Headings are read from the five keys name, qty, details, price and added.
    /// </summary>
    public class SolutionColumn
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        
        [JsonProperty("qty")]
        public string Qty { get; set; }
        
        [JsonProperty("details")]
        public string Details { get; set; }
        
        [JsonProperty("price")]
        public string Price { get; set; }
        
        [JsonProperty("added")]
        public string Added { get; set; }
    }

	/// <summary>
	/// Three title keys, for save-as-new, edit and rename, sit beside shared button and field
	/// labels in one object.
	/// </summary>
	public class ManageModal
	{
		[JsonProperty("save_as_new_title")]
		public string SaveAsNewTitle { get; set; }

		[JsonProperty("edit_solution_title")]
		public string EditSolutionTitle { get; set; }

		[JsonProperty("rename_solution_title")]
		public string RenameSolutionTitle { get; set; }

		[JsonProperty("cancel")]
		public string Cancel { get; set; }

		[JsonProperty("save")]
		public string Save { get; set; }

		[JsonProperty("unassigned")]
		public string Unassigned { get; set; }

		[JsonProperty("assign_to")]
		public string AssignTo { get; set; }

		[JsonProperty("browse")]
		public string Browse { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		[JsonProperty("hint_edit_content")]
		public string HintEditContent { get; set; }

		[JsonProperty("edit_content")]
		public string EditContent { get; set; }
	}

	/// <summary>
	/// Seven state labels, each bound to its own key; the class carries only the text and gives the
	/// states no order or numeric value.
	/// </summary>
	public class SolutionStates
	{
		[JsonProperty("planned")]
		public string Planned { get; set; }

		[JsonProperty("quotation")]
		public string Quotation { get; set; }

		[JsonProperty("ordered")]
		public string Ordered { get; set; }

		[JsonProperty("produced")]
		public string Produced { get; set; }

		[JsonProperty("delivered")]
		public string Delivered { get; set; }

		[JsonProperty("installed")]
		public string Installed { get; set; }

		[JsonProperty("inspected")]
		public string Inspected { get; set; }
	}

	public class SolutionTabs
	{
        [JsonProperty("comments")]
        public string Comments { get; set; }
        
        [JsonProperty("documents")]
        public string Documents { get; set; }
	}

	/// <summary>
	/// Labels for four solution type keys (titan, orion, firestop and unknown), each a plain
	/// string.
	/// </summary>
	public class Types
	{
		[JsonProperty("titan")]
		public string Titan { get; set; }

		[JsonProperty("orion")]
		public string Orion { get; set; }

		[JsonProperty("firestop")]
		public string Firestop { get; set; }

		[JsonProperty("unknown")]
		public string Unknown { get; set; }
	}

	public class SolutionValidation
	{
        [JsonProperty("alphanumeric")]
        public string Alphanumeric { get; set; }
	}

	/// <summary>
	/// A root for a widget's translations, separate from Solution; its menu uses
	/// ProjectsNavigationMenu, so it reads whatever keys that type binds.
	/// </summary>
	public class SolutionsWidget
	{
        [JsonProperty("title")]
        public string Title { get; set; }
        
        [JsonProperty("menu")]
        public ProjectsNavigationMenu Menu { get; set; }
	}
}
