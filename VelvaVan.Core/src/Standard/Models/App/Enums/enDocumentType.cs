namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// The kind of a request document, found from its file extension.
    /// </summary>
    public enum enDocumentType
    {
        Pdf,
        Picture,
        Word,
        Excel,
        Bcf,
        Dwg,
        Hpjx,
        Html,
        Msg,
        Nwc,
        PowerPoint,
        Video,
        Other
    }
}
