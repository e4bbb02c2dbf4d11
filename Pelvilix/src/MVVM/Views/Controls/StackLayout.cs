/*
 * Extends the stock stack layout so that a tap runs a bound command and touch stages can drive a
 * press animation. The constructor binds a tap recognizer's Command and CommandParameter to this
 * layout's own properties, so a later change to either reaches the recognizer without more code.
 * The touch-and-press effect calls ConsumeEvent through the interface, which passes the gesture
 * stage to TouchAndPressAnimation with this layout as the target.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Pelvilix.MVVM.Views.Animations;
using Pelvilix.MVVM.Views.Effects;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// This class inherited from Xamarin.Forms.StackLayout and added:<br/>
    /// - Touch and press animation;<br/>
    /// - Support the MVVM pattern. Command & CommandParameter bindable properties, run by a tap.
    /// </summary>
    public class StackLayout : Xamarin.Forms.StackLayout, ITouchAndPressEffect
    {
        #region DP
        /// <summary>
        /// Starts with no command, so a tap does nothing until one is set or bound.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(StackLayout));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(StackLayout));

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(AnimationTypes), typeof(StackLayout), AnimationTypes.Scale);

        /// <summary>
        /// Nullable, yet the default is 0.9 rather than null, so a reader gets a number unless null
        /// is set on purpose.
        /// </summary>
        public static readonly BindableProperty AnimationParameterProperty =
            BindableProperty.Create(nameof(AnimationParameter), typeof(double?), typeof(StackLayout), 0.9);
        #endregion

        #region Constructors
        public StackLayout()
        {
            var tapGestureRecognizer = new TapGestureRecognizer();
            // Source is this layout, not its BindingContext, so the recognizer follows the
            // layout's Command even when the binding context changes.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding
            {
                Source = this,
                Path = CommandProperty.PropertyName
            });
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding
            {
                Source = this,
                Path = CommandParameterProperty.PropertyName
            });
            // The recognizer is added once here and this class never removes it.
            GestureRecognizers.Add(tapGestureRecognizer);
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
        #endregion

        #region Implementation of ITouchandPressEffect interface
        /// <summary>
        /// Explicit interface member: setting IsEnabled through the interface sets the layout's own
        /// IsEnabled, so the effect and the view share one enabled state.
        /// </summary>
        bool ITouchAndPressEffect.IsEnabled
        {
            get => IsEnabled;
            set => IsEnabled = value;
        }

        void ITouchAndPressEffect.ConsumeEvent(EventType gestureType)
        {
            TouchAndPressAnimation.Animate(this, gestureType);
        }
        #endregion
    }
}
