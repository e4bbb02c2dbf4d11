/*
 * Extends the Forms label with a command that a tap runs, by one of two routes. The first is a tap
 * recognizer bound to Command and CommandParameter, added in the constructor. The second, once
 * IsUseTouchAndPressEffect turns true, is a TouchAndPressEffect: its events go through
 * ConsumeEvent to TouchAndPressAnimation, which shrinks the label while pressed and runs the
 * command on release. IsIgnoreTouches makes the label input-transparent and takes the recognizer
 * away. IsApplyHeightRequestFromWidth resizes the label to fit its text after each size
 * allocation.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Pelvilix.MVVM.Views.Animations;
using Pelvilix.MVVM.Views.Effects;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// This class inherited from Xamarin.Forms.Label and added:<br/>
    /// - Touch and press effect;<br/>
    /// - Support the MVVM pattern. Command & CommandParameter bindable properties;<br/>
    /// - IsIgnoreTouches, which leaves taps to the views under the label;<br/>
    /// - IsApplyHeightRequestFromWidth, which asks for the height the text needs at the label's width.
    /// </summary>
    public class Label : Xamarin.Forms.Label, ITouchAndPressEffect
    {
        #region DP
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Label));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Label));

        /// <summary>
        /// Scale by default, so a touch and press label shrinks while pressed unless another type
        /// is set.
        /// </summary>
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(AnimationTypes), typeof(Label), AnimationTypes.Scale);

        /// <summary>
        /// With the Scale animation, 0.9 shrinks a pressed label to 90% of its size; null skips the
        /// shrink, because Pressing needs a value.
        /// </summary>
        public static readonly BindableProperty AnimationParameterProperty =
            BindableProperty.Create(nameof(AnimationParameter), typeof(double?), typeof(Label), 0.9);

        public static readonly BindableProperty IsUseTouchAndPressEffectProperty =
            BindableProperty.Create(nameof(IsUseTouchAndPressEffect), typeof(bool), typeof(Label), false,
                propertyChanged: OnIsUseTouchAndPressEffectProperty);

        public static readonly BindableProperty IsIgnoreTouchesProperty =
            BindableProperty.Create(nameof(IsIgnoreTouches), typeof(bool), typeof(Label), false,
                propertyChanged: OnIsIgnoreTouchesProperty);

        public static readonly BindableProperty IsApplyHeightRequestFromWidthProperty =
            BindableProperty.Create(nameof(IsApplyHeightRequestFromWidth), typeof(bool), typeof(Label), false);
        #endregion

        #region Fields
        /// <summary>
        /// Null until IsUseTouchAndPressEffect turns true.
        /// </summary>
        private TouchAndPressEffect _touchEffect;
        /// <summary>
        /// Kept in a field so it can be removed and put back as the touch settings change.
        /// </summary>
        private readonly TapGestureRecognizer _tapGestureRecognizer;
        #endregion

        #region Constructors
        public Label()
        {
            _tapGestureRecognizer = new TapGestureRecognizer();
            // Bound to the label's own properties, so a later change to Command or
            // CommandParameter reaches the recognizer without more code.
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
            GestureRecognizers.Add(_tapGestureRecognizer);
        }
        #endregion

        #region Properties
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public AnimationTypes Animation
        {
            get => (AnimationTypes)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        public double? AnimationParameter
        {
            get => (double?)GetValue(AnimationParameterProperty);
            set => SetValue(AnimationParameterProperty, value);
        }

        public bool IsUseTouchAndPressEffect
        {
            get => (bool)GetValue(IsUseTouchAndPressEffectProperty);
            set => SetValue(IsUseTouchAndPressEffectProperty, value);
        }

        public bool IsIgnoreTouches
        {
            get => (bool)GetValue(IsIgnoreTouchesProperty);
            set => SetValue(IsIgnoreTouchesProperty, value);
        }

        public bool IsApplyHeightRequestFromWidth
        {
            get => (bool)GetValue(IsApplyHeightRequestFromWidthProperty);
            set => SetValue(IsApplyHeightRequestFromWidthProperty, value);
        }
        #endregion

        #region Implementation of ITouchandPressEffect interface
        /// <summary>
        /// Implemented explicitly so the effect reads and sets the label's own IsEnabled;
        /// TouchAndPressAnimation ignores events while it is false.
        /// </summary>
        bool ITouchAndPressEffect.IsEnabled
        {
            get => IsEnabled;
            set => IsEnabled = value;
        }

        void ITouchAndPressEffect.ConsumeEvent(EventType gestureType)
        {
            // Pressing, Released and Cancelled events from the effect arrive here; Released runs
            // Command when its CanExecute allows.
            TouchAndPressAnimation.Animate(this, gestureType);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Once the width is known, the height request becomes the height the text needs at that
        /// width.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // The width check skips allocations with no usable width, such as 0 or -1. Measuring
            // at the given width with unbounded height returns the height the wrapped text needs;
            // at a width of 200, text that wraps onto three lines gets the height of three lines.
            if (IsApplyHeightRequestFromWidth && width > 0)
                HeightRequest = Measure(width, double.PositiveInfinity).Request.Height;
        }

        // Set TouchAndPressEffect instead of TapGestureRecognizer
        private static void OnIsUseTouchAndPressEffectProperty(BindableObject bindable, object oldValue, object newValue)
        {
            // Only a change to true does anything; a change to false returns here.
            if (!(bindable is Label label) || Convert.ToBoolean(newValue) != true)
                return;

            label._touchEffect = new TouchAndPressEffect();
            label.Effects.Add(label._touchEffect);
            // The recognizer goes, because otherwise a tap would run Command twice: once through
            // the recognizer and once through the effect on release.
            label.GestureRecognizers.Remove(label._tapGestureRecognizer);
        }

        private static void OnIsIgnoreTouchesProperty(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is Label label))
                return;

            // True lets the views beneath the label receive the taps.
            label.InputTransparent = Convert.ToBoolean(newValue);
            // Turning it off puts the recognizer back only when the touch effect is not in use and
            // the recognizer is not already there, so the label never holds it twice.
            if (label.InputTransparent)
                label.GestureRecognizers.Remove(label._tapGestureRecognizer);
            else if (!label.IsUseTouchAndPressEffect && !label.GestureRecognizers.Contains(label._tapGestureRecognizer))
                label.GestureRecognizers.Add(label._tapGestureRecognizer);
        }
        #endregion
    }
}
