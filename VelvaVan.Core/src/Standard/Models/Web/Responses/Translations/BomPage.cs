/*
 * Maps the translation JSON for a Bom page onto Json.NET data classes. BomPage is the root: its
 * string properties take single texts, while "new_items", "item" and "units" are nested JSON
 * objects bound through their matching properties. BomSaveModal, Breadcrumbs, ButtonTooltips,
 * Comments and CommonHttpErrors sit in the same namespace but are not referenced from BomPage, so
 * none of them is filled when a BomPage is deserialized. Any key absent from the JSON leaves its
 * property null.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    /// <summary>
    /// Every key here is bound by an explicit JsonProperty name, so renaming a C# property does not
    /// affect deserialization. Changing a key string, however, detaches the property from the JSON.
    /// </summary>
    public class BomPage
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("save_file")]
        public string SaveFile { get; set; }

        [JsonProperty("summary")]
        public string Summary { get; set; }

        [JsonProperty("new_items")]
        public NewItems NewItems { get; set; }

        /// <summary>
        /// Item holds one text per item field, such as number, quantity and price. Each value is a
        /// string, not the item's data.
        /// </summary>
        [JsonProperty("item")]
        public Item Item { get; set; }

        [JsonProperty("levels_processed")]
        public string LevelsProcessed { get; set; }

        [JsonProperty("solutions_processed")]
        public string SolutionsProcessed { get; set; }

        [JsonProperty("mep_processed")]
        public string MepProcessed { get; set; }

        [JsonProperty("items_processed")]
        public string ItemsProcessed { get; set; }

        [JsonProperty("optimized")]
        public string Optimized { get; set; }

        [JsonProperty("total_price")]
        public string TotalPrice { get; set; }

        [JsonProperty("added_manually")]
        public string AddedManually { get; set; }

        [JsonProperty("generated")]
        public string Generated { get; set; }

        [JsonProperty("bom_loading_error")]
        public string BomLoadingError { get; set; }

        [JsonProperty("incorrect_inputs_item_number")]
        public string IncorrectInputsItemNumber { get; set; }

        [JsonProperty("empty_inputs")]
        public string EmptyInputs { get; set; }

        /// <summary>
        /// The JSON key is "units" while the property is UnitObject, and only the attribute ties
        /// them together. The JSON value must fit the Unit type to deserialize.
        /// </summary>
        [JsonProperty("units")]
        public Unit UnitObject { get; set; }
    }

    public class Item
    {
        [JsonProperty("number")]
        public string Number { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("group")]
        public string Group { get; set; }

        [JsonProperty("quantity")]
        public string Quantity { get; set; }

        [JsonProperty("unit")]
        public string Unit { get; set; }

        [JsonProperty("size")]
        public string Size { get; set; }

        [JsonProperty("price")]
        public string Price { get; set; }

        [JsonProperty("ordering")]
        public string Ordering { get; set; }

        [JsonProperty("total")]
        public string Total { get; set; }
    }

    /// <summary>
    /// NewItems is bound from BomPage's "new_items" object. Its "input_number" and "input_qty" keys
    /// are separate texts for the two inputs.
    /// </summary>
    public class NewItems
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("button")]
        public string Button { get; set; }

        [JsonProperty("input_number")]
        public string InputNumber { get; set; }

        [JsonProperty("input_qty")]
        public string InputQty { get; set; }
    }

    /// <summary>
    /// None of the types from here down is referenced by BomPage, so their keys are read only when
    /// a type is itself the deserialization target.
    /// </summary>
    public class BomSaveModal
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("unassigned")]
        public string Unassigned { get; set; }

        [JsonProperty("current_solution")]
        public string CurrentSolution { get; set; }

        [JsonProperty("to_project_or_level")]
        public string ToProjectOrLevel { get; set; }

        [JsonProperty("browse")]
        public string Browse { get; set; }

        [JsonProperty("save")]
        public string Save { get; set; }
    }

    public class Breadcrumbs
    {
        [JsonProperty("back")]
        public string Back { get; set; }

        [JsonProperty("view_log")]
        public string ViewLog { get; set; }
    }

    public class ButtonTooltips
    {
        [JsonProperty("share")]
        public string Share { get; set; }

        [JsonProperty("add_level")]
        public string AddLevel { get; set; }

        [JsonProperty("more")]
        public string More { get; set; }

        [JsonProperty("rename")]
        public string Rename { get; set; }

        [JsonProperty("edit")]
        public string Edit { get; set; }

        [JsonProperty("duplicate")]
        public string Duplicate { get; set; }

        [JsonProperty("upload")]
        public string Upload { get; set; }

        [JsonProperty("favourite")]
        public string Favourite { get; set; }

        [JsonProperty("generate_handbook")]
        public string GenerateHandbook { get; set; }

        [JsonProperty("export")]
        public string Export { get; set; }
    }

    public class Comments
    {
        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("add_button")]
        public string AddButton { get; set; }
    }

    /// <summary>
    /// CommonHttpErrors keeps one string per error case, keyed by names such as "not_found" and
    /// "too_many". A case missing from the JSON stays null.
    /// </summary>
    public class CommonHttpErrors
    {
        [JsonProperty("unauthorized")]
        public string Unauthorized { get; set; }

        [JsonProperty("forbidden")]
        public string Forbidden { get; set; }

        [JsonProperty("not_found")]
        public string NotFound { get; set; }

        [JsonProperty("bad_request")]
        public string BadRequest { get; set; }

        [JsonProperty("server_error")]
        public string ServerError { get; set; }

        [JsonProperty("too_many")]
        public string TooMany { get; set; }
    }
}
