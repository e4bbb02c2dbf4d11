/*
 * Lists decision actions; None is zero, the default when no action is set.
 */
namespace VelvaVan.Core.Models.App.Enums
{
    public enum enUserDecisionAction
    {
        None,
        Accepted,
        Revoked
    }
}
