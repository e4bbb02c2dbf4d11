namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The role of a document of a typical solution or product, as the server names it.
    /// </summary>
    public enum enTypicalDocumentType
    {
        SystemUL,
        SystemTrade,
        SystemSVG,
        SystemPNG,
        TypicalPDF,
        TypicalPNG,
        ApprovalPDF,
        AttachmentPDF
    }
}
