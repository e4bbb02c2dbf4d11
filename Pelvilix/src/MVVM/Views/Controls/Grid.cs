using System;
using System.Windows.Input;
using Xamarin.Forms;
using Pelvilix.MVVM.Views.Animations;
using Pelvilix.MVVM.Views.Effects;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// This class inherited from Xamarin.Forms.Grid and added:<br/>
    /// - Touch and press effect;<br/>
    /// - Clicking is implemented through animation (in two ways: by gesture recognizer Tap or a decorator Touch and Press);<br/>
    /// - Support the MVVM pattern. Command & CommandParameter bindable properties.
    /// </summary>
    public class Grid : Xamarin.Forms.Grid, ITouchAndPressEffect
    {
        #region DP
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Grid));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Grid));

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(AnimationTypes), typeof(SvgImageButton), AnimationTypes.Scale);

        public static readonly BindableProperty AnimationParameterProperty =
            BindableProperty.Create(nameof(AnimationParameter), typeof(double?), typeof(SvgImageButton), 0.9);

        /// <summary>
        /// Touch and press effect bindable property.
        /// </summary>
        /// <remarks>The effect consumes the command <see cref="Command"/>.</remarks>
        public static readonly BindableProperty IsUseTouchAndPressEffectProperty =
        BindableProperty.Create(
            nameof(IsUseTouchAndPressEffect),
            typeof(bool),
            typeof(Grid),
            false,
            propertyChanged: OnIsUseTouchAndPressEffectProperty);
        #endregion

        #region Fields
        /// <summary>
        /// Null until IsUseTouchAndPressEffect is first set to true. From then on it refers to the
        /// effect in Effects.
        /// </summary>
        private TouchAndPressEffect _touchEffect;
        private readonly TapGestureRecognizer _tapGestureRecognizer;
        #endregion

        #region Constructors
        public Grid()
        {
            _tapGestureRecognizer = new TapGestureRecognizer();
            // Bound with this grid as source rather than its binding context, so the recognizer
            // always sees the grid's current Command, however it was assigned.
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
            // Taps are handled by default. The recognizer stays in place until the touch-and-press
            // effect is switched on.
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
        /// Maps onto the grid's IsEnabled. A change made through the effect therefore enables or
        /// disables the whole grid.
        /// </summary>
        bool ITouchAndPressEffect.IsEnabled
        {
            get => IsEnabled;
            set => IsEnabled = value;
        }

        void ITouchAndPressEffect.ConsumeEvent(EventType gestureType)
        {
            // Each gesture event from the effect goes to the animation, with this grid as the
            // element to animate.
            TouchAndPressAnimation.Animate(this, gestureType);
        }
        #endregion

        #region Methods
        // Set TouchAndPressEffect instead of TapGestureRecognizer
        private static void OnIsUseTouchAndPressEffectProperty(BindableObject bindable, object oldValue, object newValue)
        {
            // Nothing happens unless the new value is true. Setting it back to false neither
            // detaches the effect nor restores the tap recognizer.
            if (!(bindable is Grid grid) || Convert.ToBoolean(newValue) != true)
                return;

            // A fresh effect instance per grid; instances are not shared.
            grid._touchEffect = new TouchAndPressEffect();

            grid.Effects.Add(grid._touchEffect);
            // Because the effect consumes Command, the recognizer is dropped so touches are
            // handled through one path only.
            grid.GestureRecognizers.Remove(grid._tapGestureRecognizer);
        }
        #endregion
    }
}
