namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// How a list is sorted; the value is also the id of its entry in a sort menu.
    /// </summary>
    public enum enSortType
    {
        None,
        Rank,
        NameAsc,
        NameDesc,
        Created,
        lastModifiedOn,
        Status
    }
}
