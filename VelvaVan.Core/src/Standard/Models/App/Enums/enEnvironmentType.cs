namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The backend environment; its lower-case name picks the settings file.
    /// </summary>
    public enum enEnvironmentType
    {
        QA,
        STAGE,
        PROD
    }
}
