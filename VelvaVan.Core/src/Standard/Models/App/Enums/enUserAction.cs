namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// A user action that is tracked.
    /// </summary>
    public enum enUserAction
    {
        Login,
        Logout
    }
}
