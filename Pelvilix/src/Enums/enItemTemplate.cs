/*
 * Names the item templates a list can use, with None as the zero default.
 */
namespace Pelvilix.Enums
{
    public enum enItemTemplate
    {
        None,
        ListView,
        GridView,
        WithCheckbox,
        DetailInfo
    }
}
