namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// Where a build is released to, from the build settings.
    /// </summary>
    public enum enDestinationType
    {
        QACB,
        APPCENTER
    }
}
