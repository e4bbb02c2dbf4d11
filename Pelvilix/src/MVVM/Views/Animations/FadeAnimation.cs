/*
 * Awaits a fade to Parameter and then one back to full opacity, each over half of Interval; a 400
 * ms Interval gives two 200 ms steps. After Stop cancels it, ResetProtected sets the opacity back
 * to 1.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Animations
{
    /// <summary>
    /// Fades the view to Parameter opacity (0.5 by default) and back.
    /// </summary>
    public class FadeAnimation : BaseAnimation
    {
        public FadeAnimation(int interval, double? parameter) : base(interval, parameter)
        {
        }

        protected override async Task AnimateProtected(View view, uint halfInterval)
        {
            await view.FadeTo(Parameter ?? 0.5, halfInterval);
            await view.FadeTo(1, halfInterval);
        }

        protected override void ResetProtected(View view)
        {
            view.Opacity = 1;
        }
    }
}
