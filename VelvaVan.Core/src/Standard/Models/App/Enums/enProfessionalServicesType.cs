namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The kind of professional-service request, mapped from the server's "type" text; the values
    /// are the ones the filter dialog gives its types.
    /// </summary>
    public enum enProfessionalServicesType
    {
        EJ = 2,
        RevisionEJ = 3,
        Question = 1,
        CalculationService = 4,
        CurtainWall,
        LBS
    }
}
