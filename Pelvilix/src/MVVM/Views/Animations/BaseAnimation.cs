using System.Threading.Tasks;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;

namespace Pelvilix.MVVM.Views.Animations
{
    /// <summary>
    /// An animation played once on a view: Interval is its length in milliseconds, Parameter its
    /// strength (each animation gives it a default). Stop cancels it and puts the view back.
    /// </summary>
    public abstract class BaseAnimation : IAnimation
    {
        #region Constructors
        protected BaseAnimation(int interval, double? parameter)
        {
            Interval = interval;
            Parameter = parameter;
        }
        #endregion

        #region Properties
        public int Interval { get; }

        public double? Parameter { get; }
        #endregion

        #region Methods
        public void Start(BindableObject bindable)
        {
            if (bindable is View view)
                AnimateProtected(view, (uint)Interval / 2).SafeFireAndForget();
        }

        public void Stop(BindableObject bindable)
        {
            if (bindable is View view)
            {
                ViewExtensions.CancelAnimations(view);
                ResetProtected(view);
            }
        }

        /// <summary>
        /// Plays the animation in two halves of the interval.
        /// </summary>
        protected abstract Task AnimateProtected(View view, uint halfInterval);

        protected abstract void ResetProtected(View view);
        #endregion
    }
}
