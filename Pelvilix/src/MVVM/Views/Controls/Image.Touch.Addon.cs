/*
 * Makes the image tappable by binding a tap recognizer to its own Command and CommandParameter,
 * and lets IsUseTouchAndPressEffect swap that recognizer for a touch-and-press effect that
 * animates the image.
 */
using System;
using Xamarin.Forms;
using Pelvilix.MVVM.Views.Animations;
using Pelvilix.MVVM.Views.Effects;

namespace Pelvilix.MVVM.Views.Controls
{
    public partial class Image : Xamarin.Forms.Image, ITouchAndPressEffect
    {
        public Image()
        {
            _tapGestureRecognizer = new TapGestureRecognizer();
            _tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding { Source = this, Path = CommandProperty.PropertyName });
            _tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding { Source = this, Path = CommandParameterProperty.PropertyName });
            GestureRecognizers.Add(_tapGestureRecognizer);
        }
        

        /// <summary>
        /// The effect reports each gesture here and the image runs the matching animation.
        /// </summary>
        void ITouchAndPressEffect.ConsumeEvent(EventType gestureType) => TouchAndPressAnimation.Animate(this, gestureType);

        private static void OnIsIgnoreTouchAndPressEffectProperty(BindableObject bindable, object oldValue, object newValue)
        {
            var image = bindable as Image;
            // Only a true value acts: the effect is added and the tap recognizer removed, so taps
            // stop running Command through it; false changes nothing.
            if (image != null && Convert.ToBoolean(newValue))
            {
                image._touchEffect = new TouchAndPressEffect();
                image.Effects.Add(image._touchEffect);
                _ = image.GestureRecognizers.Remove(image._tapGestureRecognizer);
            }
        }
    }
}
