/*
 * A Xamarin.Forms button that also runs its Command through a tap gesture recognizer bound to its
 * own Command and CommandParameter. Setting IsUseTouchAndPressEffect to true attaches a
 * TouchAndPressEffect and removes that recognizer. Gesture events from the effect then go to
 * TouchAndPressAnimation.Animate. Animation and AnimationParameter are bindable properties that
 * default to Scale and 0.9.
 */
using System;
using Xamarin.Forms;
using Pelvilix.MVVM.Views.Animations;
using Pelvilix.MVVM.Views.Effects;

namespace Pelvilix.MVVM.Views.Controls
{
    public class Button : Xamarin.Forms.Button, ITouchAndPressEffect
    {
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create("Animation", typeof(AnimationTypes), typeof(Button),
                defaultValue: AnimationTypes.Scale);

        public AnimationTypes Animation
        {
            get => (AnimationTypes) GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        public static readonly BindableProperty AnimationParameterProperty =
            BindableProperty.Create("AnimationParameter", typeof(double?), typeof(Button), 0.9);

        public double? AnimationParameter
        {
            get => (double?) GetValue(AnimationParameterProperty);
            set => SetValue(AnimationParameterProperty, value);
        }

        public Button()
        {
            _tapGestureRecognizer = new TapGestureRecognizer();
            // Because the binding's Source is this button, the recognizer follows later changes to
            // the button's Command, not just its value at construction.
            _tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding
            {
                Source = this,
                Path = CommandProperty.PropertyName,
            });
            _tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding
            {
                Source = this,
                Path = CommandParameterProperty.PropertyName,
            });
            // The recognizer stays attached until IsUseTouchAndPressEffect becomes true.
            GestureRecognizers.Add(_tapGestureRecognizer);
        }

        /// <summary>
        /// The effect calls this for each gesture, and the button and gesture type are handed to
        /// TouchAndPressAnimation.Animate.
        /// </summary>
        void ITouchAndPressEffect.ConsumeEvent(EventType gestureType)
        {
            TouchAndPressAnimation.Animate(this, gestureType);
        }

        public static readonly BindableProperty IsUseTouchAndPressEffectProperty =
            BindableProperty.Create("IsUseTouchAndPressEffect", typeof(bool), typeof(Button),
                defaultValue: false, propertyChanged: OnIsIgnoreTouchAndPressEffectProperty);

        private static void OnIsIgnoreTouchAndPressEffectProperty(BindableObject bindable, object oldValue,
            object newValue)
        {
            // Only a change to true has an effect here; a change back to false neither removes the
            // effect nor re-adds the recognizer.
            if (bindable is Button control && Convert.ToBoolean(newValue))
            {
                control._touchEffect = new TouchAndPressEffect();
                control.Effects.Add(control._touchEffect);
                // After removal, taps no longer reach Command through this recognizer.
                control.GestureRecognizers.Remove(control._tapGestureRecognizer);
            }
        }

        public bool IsUseTouchAndPressEffect
        {
            get => (bool) GetValue(IsUseTouchAndPressEffectProperty);
            set => SetValue(IsUseTouchAndPressEffectProperty, value);
        }

        /// <summary>
        /// Explicit implementation that forwards to the base IsEnabled, so the effect reads and
        /// sets the button's own enabled state.
        /// </summary>
        bool ITouchAndPressEffect.IsEnabled
        {
            get => base.IsEnabled;
            set => base.IsEnabled = value;
        }

        /// <summary>
        /// Stays null until IsUseTouchAndPressEffect is first set to true.
        /// </summary>
        private TouchAndPressEffect _touchEffect;
        private readonly TapGestureRecognizer _tapGestureRecognizer;
    }
}
