/*
 * Names keyboard input modes; IKeyboardService.SetKeyboardInputType takes one as its argument.
 */
namespace Pelvilix.Enums
{
    public enum enKeyboardInputType
    {
        Nothing,
        AdjustPan,
        AlwaysAdjustResize,
        Default,
        phone
    }
}
