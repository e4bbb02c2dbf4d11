/*
 * Declares the Image control's bindable properties: the command and parameter the tap recognizer
 * binds to, the animation settings, and the flag that switches to the touch-and-press effect. It
 * also maps the effect interface's IsEnabled onto the view's own IsEnabled.
 */
using Xamarin.Forms;
using Pelvilix.MVVM.Views.Animations;
using Pelvilix.MVVM.Views.Effects;

namespace Pelvilix.MVVM.Views.Controls
{
    public partial class Image
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(Image));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Image));
        public static readonly BindableProperty AnimationProperty = BindableProperty.Create(nameof(Animation), typeof(AnimationTypes), typeof(Image), AnimationTypes.Scale);
        /// <summary>
        /// Typed as a nullable double but defaults to 0.90.
        /// </summary>
        public static readonly BindableProperty AnimationParameterProperty = BindableProperty.Create(nameof(AnimationParameter), typeof(double?), typeof(Image), defaultValue: 0.90);
        /// <summary>
        /// Changing it runs OnIsIgnoreTouchAndPressEffectProperty in the other part of the class,
        /// which reacts only to true.
        /// </summary>
        public static readonly BindableProperty IsUseTouchAndPressEffectProperty = BindableProperty.Create(nameof(IsUseTouchAndPressEffect), typeof(bool), typeof(Image), default(bool), propertyChanged: OnIsIgnoreTouchAndPressEffectProperty);
        
        /// <summary>
        /// Set only when the effect is switched on; null until then.
        /// </summary>
        TouchAndPressEffect _touchEffect;
        /// <summary>
        /// Created in the constructor and removed from GestureRecognizers once the effect is
        /// switched on.
        /// </summary>
        readonly TapGestureRecognizer _tapGestureRecognizer;

        

        
        public System.Windows.Input.ICommand Command
        {
            get => (System.Windows.Input.ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public AnimationTypes Animation { get => (AnimationTypes)GetValue(AnimationProperty); set => SetValue(AnimationProperty, value); }
        public double? AnimationParameter { get => (double?)GetValue(AnimationParameterProperty); set => SetValue(AnimationParameterProperty, value); }
        public bool IsUseTouchAndPressEffect { get => (bool)GetValue(IsUseTouchAndPressEffectProperty); set => SetValue(IsUseTouchAndPressEffectProperty, value); }

        #region ITouchAndPressEffect method implementation
        /// <summary>
        /// Disabling through the effect interface disables the whole view, not just the effect.
        /// </summary>
        bool ITouchAndPressEffect.IsEnabled { get => IsEnabled; set => IsEnabled = value; }
        #endregion
    }



}
