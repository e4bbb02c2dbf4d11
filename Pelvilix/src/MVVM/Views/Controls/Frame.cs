using System;
using System.Windows.Input;
using Xamarin.Forms;
using Pelvilix.MVVM.Views.Animations;
using Pelvilix.MVVM.Views.Effects;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// This class inherited from Xamarin.Forms.Frame and added:<br/>
    /// - Touch and press effect;<br/>
    /// - Clicking is implemented through animation (in two ways: by gesture recognizer Tap or a decorator Touch and Press);<br/>
    /// - Support the MVVM pattern. Command & CommandParameter bindable properties.
    /// </summary>
    public class Frame : Xamarin.Forms.Frame, ITouchAndPressEffect
    {
        #region DP
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Frame));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Frame));

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(AnimationTypes), typeof(Frame), AnimationTypes.Scale);

        public static readonly BindableProperty AnimationParameterProperty =
            BindableProperty.Create(nameof(AnimationParameter), typeof(double?), typeof(Frame), 0.9);

        /// <summary>
        /// Touch and press effect bindable property.
        /// </summary>
        /// <remarks>The effect consumes the command <see cref="Command"/>.</remarks>
        public static readonly BindableProperty IsUseTouchAndPressEffectProperty =
        BindableProperty.Create(
            nameof(IsUseTouchAndPressEffect),
            typeof(bool),
            typeof(Frame),
            false,
            propertyChanged: OnIsUseTouchAndPressEffectProperty);
        #endregion

        #region Fields
        /// <summary>
        /// Stays null until IsUseTouchAndPressEffect first becomes true. After that it holds the
        /// effect instance added to Effects.
        /// </summary>
        private TouchAndPressEffect _touchEffect;
        private readonly TapGestureRecognizer _tapGestureRecognizer;
        #endregion

        #region Constructors
        public Frame()
        {
            _tapGestureRecognizer = new TapGestureRecognizer();
            // The binding source is this control, not the inherited binding context. So the
            // recognizer follows Command whether it was set directly or bound from a view model.
            _tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding
            {
                Source = this,
                Path = CommandProperty.PropertyName
            });
            _tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding
            {
                Source = this,
                Path = CommandParameterProperty.PropertyName
            });
            // Tap handling is active by default. It stays until the touch-and-press effect
            // replaces it.
            GestureRecognizers.Add(_tapGestureRecognizer);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Command binding to touch. This property support the MVVM pattern.
        /// </summary>
        /// <remarks>The effect consumes the command <see cref="Command"/>.</remarks>
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        ///  CommandParameter property binding.
        /// </summary>
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// Gets or sets animation typ that occurs when the click is performed.
        /// </summary>
        public AnimationTypes Animation
        {
            get => (AnimationTypes)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        /// <summary>
        /// Gets or sets the animation parameter that is responsible for shrink and flip.
        /// </summary>
        public double? AnimationParameter
        {
            get => (double?)GetValue(AnimationParameterProperty);
            set => SetValue(AnimationParameterProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "Touch and press" gesture should be used.
        /// </summary>
        public bool IsUseTouchAndPressEffect
        {
            get => (bool)GetValue(IsUseTouchAndPressEffectProperty);
            set => SetValue(IsUseTouchAndPressEffectProperty, value);
        }
        #endregion

        #region Implementation of ITouchandPressEffect interface
        /// <summary>
        /// Forwards to the control's own IsEnabled, so when the effect enables or disables itself,
        /// the whole control is enabled or disabled.
        /// </summary>
        bool ITouchAndPressEffect.IsEnabled
        {
            get => IsEnabled;
            set => IsEnabled = value;
        }

        void ITouchAndPressEffect.ConsumeEvent(EventType gestureType)
        {
            // Every gesture event reported by the effect is passed to the animation, with this
            // control as its target.
            TouchAndPressAnimation.Animate(this, gestureType);
        }
        #endregion

        #region Methods
        // Set TouchAndPressEffect instead of TapGestureRecognizer
        private static void OnIsUseTouchAndPressEffectProperty(BindableObject bindable, object oldValue, object newValue)
        {
            // Only a change to true is acted on. A later change back to false leaves the effect
            // attached and the tap recognizer removed.
            if (!(bindable is Frame frame) || System.Convert.ToBoolean(newValue) != true)
                return;

            // Each control gets its own effect instance; none is shared between controls.
            frame._touchEffect = new TouchAndPressEffect();

            frame.Effects.Add(frame._touchEffect);
            // The effect takes over Command, so the recognizer is removed to leave a single path
            // for handling touches.
            frame.GestureRecognizers.Remove(frame._tapGestureRecognizer);
        }
        #endregion
    }
}
