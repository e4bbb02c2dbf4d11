namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The role of a product in a typical solution, parsed from the server's "role" text.
    /// </summary>
    public enum enProductRole
    {
        None,
        Primary,
        SecondarySystemPart
    }
}
