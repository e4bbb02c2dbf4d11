namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The state of a professional-service request, mapped from the server's "state" text.
    /// </summary>
    public enum enProfessionalServiceStatus
    {
        None,
        Draft,
        Initial,
        InitialRequest,
        Received,
        InProgress,
        InfoNeeded,
        Complete,
        Cancelled,
        Archived,
        ExternalError,
        OfferPreparation,
        PendingForApprobation,
        PendingPlanning,
        PendingScheduling,
        NOT_ASSIGNED,
        REVIEW_NEEDED,
        Active,
        Expired,
        Inactive,
        Scheduled,
        Rejected,
        Unknown
    }
}
