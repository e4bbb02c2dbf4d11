/*
 * Lists five agreement kinds; None is zero, the default when none is set.
 */
namespace VelvaVan.Core.Models.App.Enums
{
    public enum enUserDecisionAgreement
    {
        None,
        EULA,
        Privacy,
        SubProcessor,
        EULAAndPrivacyPolicy
    }
}
