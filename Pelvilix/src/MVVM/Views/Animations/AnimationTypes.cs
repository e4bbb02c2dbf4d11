/*
 * Names animation kinds picked in XAML; DefaultAnimationExtension builds only the four middle
 * ones.
 */
namespace Pelvilix.MVVM.Views.Animations
{
    public enum AnimationTypes
    {
        None,
        Beat,
        Fade,
        VerticalShake,
        HorizontalShake,
        Scale
    }
}
