/*
 * Slides a view sideways and back once, keeping its current TranslationY; with an Interval of 400,
 * BaseAnimation hands over 200, so each leg takes 200 ms.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Animations
{
    /// <summary>
    /// Moves the view Parameter units (10 by default) to the right and back.
    /// </summary>
    public class HorizontalShakeAnimation : BaseAnimation
    {
        public HorizontalShakeAnimation(int interval, double? parameter) : base(interval, parameter)
        {
        }

        protected override async Task AnimateProtected(View view, uint halfInterval)
        {
            await view.TranslateTo(Parameter ?? 10, view.TranslationY, halfInterval);
            await view.TranslateTo(0, view.TranslationY, halfInterval);
        }

        protected override void ResetProtected(View view)
        {
            // Only X needs resetting, since both moves pass TranslationY through unchanged.
            view.TranslationX = 0;
        }
    }
}
