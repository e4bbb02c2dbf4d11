namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// Where a document to attach comes from; its value is the action's id in the action sheet.
    /// </summary>
    public enum enActionSheetType
    {
        SelectFile,
        SelectPhoto,
        TakePhoto
    }
}
