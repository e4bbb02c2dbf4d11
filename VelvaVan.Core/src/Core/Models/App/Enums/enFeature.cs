/*
 * Lists two features; DeleteAccount comes first, so it is the zero default.
 */
namespace VelvaVan.Core.Models.App.Enums
{
    public enum enFeature
    {
        DeleteAccount,
        notesAndAttachments
    }
}
