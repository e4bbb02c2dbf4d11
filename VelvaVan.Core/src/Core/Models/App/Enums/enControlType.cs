/*
 * Lists four control kinds; None comes first, so it is the zero default.
 */
namespace VelvaVan.Core.Models.App.Enums
{
    public enum enControlType
    {
        None,
        expanded,
        single,
        multiple
    }
}
