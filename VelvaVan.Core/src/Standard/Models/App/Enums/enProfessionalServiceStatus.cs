namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The state of a professional-service request, mapped from the server's "state" text; the
    /// values are the ones the filter dialog gives its statuses.
    /// </summary>
    public enum enProfessionalServiceStatus
    {
        None = 0,
        Draft = 2,
        Initial = 1,
        InitialRequest = 9,
        Received = 4,
        InProgress = 6,
        InfoNeeded = 8,
        Complete = 7,
        Cancelled = 3,
        Archived = 5,
        ExternalError = 11,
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
