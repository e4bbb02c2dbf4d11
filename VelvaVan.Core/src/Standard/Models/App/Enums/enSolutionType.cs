namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The kind of a saved solution, as the server names it.
    /// </summary>
    public enum enSolutionType
    {
        firestop
    }
}
