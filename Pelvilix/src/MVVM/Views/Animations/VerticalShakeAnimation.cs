/*
 * Moves the view vertically to Parameter and back to 0, each step taking half of Interval, while
 * keeping its current TranslationX. ResetProtected restores only TranslationY, the one value the
 * animation changes.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Animations
{
    /// <summary>
    /// Moves the view Parameter units (10 by default) down and back.
    /// </summary>
    public class VerticalShakeAnimation : BaseAnimation
    {
        public VerticalShakeAnimation(int interval, double? parameter) : base(interval, parameter)
        {
        }

        protected override async Task AnimateProtected(View view, uint halfInterval)
        {
            await view.TranslateTo(view.TranslationX, Parameter ?? 10, halfInterval);
            await view.TranslateTo(view.TranslationX, 0, halfInterval);
        }

        protected override void ResetProtected(View view)
        {
            view.TranslationY = 0;
        }
    }
}
