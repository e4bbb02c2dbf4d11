using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.MVVM.Extensions;
using Pelvilix.MVVM.Views.Effects;

namespace Pelvilix.MVVM.Views.Animations
{
    /// <summary>
    /// The press of a touch and press control: the Scale animation shrinks it to
    /// AnimationParameter while pressed; on release it grows back, plays the control's other
    /// animation and runs its command.
    /// </summary>
    public static class TouchAndPressAnimation
    {
        #region Constants
        private const uint csScaleDuration = 100;
        #endregion

        #region Methods
        public static void Animate(View view, EventType eventType)
        {
            if (!(view is ITouchAndPressEffect control) || !control.IsEnabled)
                return;

            switch (eventType)
            {
                case EventType.Pressing:
                    if (control.Animation == AnimationTypes.Scale && control.AnimationParameter.HasValue)
                        view.ScaleTo(control.AnimationParameter.Value, csScaleDuration).SafeFireAndForget();
                    break;
                case EventType.Released:
                    view.ScaleTo(1, csScaleDuration).SafeFireAndForget();
                    new DefaultAnimationExtension { Source = control.Animation, Parameter = control.AnimationParameter }
                        .ProvideValue(null)?.Start(view);

                    if (control.Command?.CanExecute(control.CommandParameter) == true)
                        control.Command.Execute(control.CommandParameter);
                    break;
                case EventType.Cancelled:
                    view.ScaleTo(1, csScaleDuration).SafeFireAndForget();
                    break;
            }
        }
        #endregion
    }
}
