/*
 * Names the commands a menu item can stand for, with None as the zero default value.
 */
namespace Pelvilix.Enums
{
    public enum enMenuItemCommand
    {
        None,
        Delete,
        Download,
        Duplicate,
        Comments,
        Documents,
        Resend,
        Cancel,
        Revise,
        OpenDocument,
        DeleteDocument,
        Close
    }
}
