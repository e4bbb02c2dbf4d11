/*
 * Names a side or edge, with None as the zero default value.
 */
using Pelvilix.MVVM.Extensions;

namespace Pelvilix.Enums
{
    public enum enPosition
    { 
        None,
        Left, 
        Top,
        Right,
        Bottom
    }
}
