namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// What choosing a guided-search option does.
    /// </summary>
    public enum enGuidedSearchOptionAction
    {
        Proceed,
        Input,
        CustomValue
    }
}
