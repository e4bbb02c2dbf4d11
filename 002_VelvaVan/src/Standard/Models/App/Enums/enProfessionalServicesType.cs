namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The kind of professional-service request, mapped from the server's "type" text.
    /// </summary>
    public enum enProfessionalServicesType
    {
        EJ,
        RevisionEJ,
        Question,
        CalculationService,
        CurtainWall,
        LBS
    }
}
