namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The kind of an entry in a project's hierarchy; the lower-case name is sent to the server.
    /// </summary>
    public enum enEntityType
    {
        Level,
        Solution,
        ProfService,
        Document
    }
}
