/*
 * Names a scroll direction, with None as the zero default value.
 */
namespace Pelvilix.Enums
{
    public enum eScrollDirection
    {
        None,
        Up,
        Down
    }
}
