namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    // Groups of labels that the translation documents nest under a key and that no code reads one
    // by one: the translations service merges the raw document by key. Keys they do not declare
    // are skipped when a document is read into them.

    /// <summary>
    /// "fs_s": the fire-stop selector's labels; T is the shape of its inner groups.
    /// </summary>
    public class FsS<T>
    {
    }

    /// <summary>
    /// "mo" in the EJ create labels.
    /// </summary>
    public class Mo
    {
    }

    /// <summary>
    /// "search_type" in the dashboard labels.
    /// </summary>
    public class SearchType
    {
    }

    /// <summary>
    /// "additional-filters" in the guided-search labels.
    /// </summary>
    public class AdditionalFilters
    {
    }

    /// <summary>
    /// "filter" in the guided-search labels.
    /// </summary>
    public class Filter
    {
    }

    /// <summary>
    /// "filters" in the guided-search labels.
    /// </summary>
    public class FsCsFilters
    {
    }

    /// <summary>
    /// "confirm_leave_dialog" and "warning_disclaimer" in the guided-search labels.
    /// </summary>
    public class ConfirmLeaveDialog
    {
    }

    /// <summary>
    /// "secondary_products" in the product labels.
    /// </summary>
    public class Regiondialog
    {
    }

    /// <summary>
    /// "ej" in the EJ workflow labels.
    /// </summary>
    public class Ej
    {
    }
}
