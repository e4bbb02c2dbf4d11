namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The workflow region of the user; the name is compared with the stored setting.
    /// </summary>
    public enum enWorkflowRegionType
    {
        None,
        E3Selector,
        JALLALIA
    }
}
