using System.Threading.Tasks;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Animations
{
    /// <summary>
    /// Grows the view to Parameter times its size (1.2 by default) and back.
    /// </summary>
    public class BeatAnimation : BaseAnimation
    {
        public BeatAnimation(int interval, double? parameter) : base(interval, parameter)
        {
        }

        protected override async Task AnimateProtected(View view, uint halfInterval)
        {
            await view.ScaleTo(Parameter ?? 1.2, halfInterval);
            await view.ScaleTo(1, halfInterval);
        }

        protected override void ResetProtected(View view)
        {
            view.Scale = 1;
        }
    }
}
