/*
 * Extends the cached image with a tint, a tap-bound command and the touch-and-press hooks. Its one
 * tap recognizer is created in the constructor with Command and CommandParameter bound to the
 * image's own properties. The recognizer is kept in a field so that IsShowOnlyImageWithoutGestures
 * can take it out and put the same instance back with its bindings intact. ConsumeEvent hands each
 * gesture stage from the effect to TouchAndPressAnimation.
 */
using System;
using System.Windows.Input;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Pelvilix.MVVM.Views.Animations;
using Pelvilix.MVVM.Views.Effects;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// An SVG image (Source, usually a "resource://" name) drawn in TintColor. A tap runs Command
    /// unless IsShowOnlyImageWithoutGestures is set; an image that is not found shows nothing.
    /// </summary>
    public class SvgImage : CachedImage, ITouchAndPressEffect
    {
        #region DP
        /// <summary>
        /// Defaults to Color.Default, the color value that means none was chosen.
        /// </summary>
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(SvgImage), Color.Default);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SvgImage));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SvgImage));

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(AnimationTypes), typeof(SvgImage), AnimationTypes.Scale);

        public static readonly BindableProperty AnimationParameterProperty =
            BindableProperty.Create(nameof(AnimationParameter), typeof(double?), typeof(SvgImage), 0.9);

        /// <summary>
        /// The default is false and the constructor adds the recognizer, so the two agree from the
        /// start; the change callback runs only when the value actually changes.
        /// </summary>
        public static readonly BindableProperty IsShowOnlyImageWithoutGesturesProperty =
            BindableProperty.Create(nameof(IsShowOnlyImageWithoutGestures), typeof(bool), typeof(SvgImage), false,
                propertyChanged: OnIsShowOnlyImageWithoutGesturesProperty);
        #endregion

        #region Fields
        /// <summary>
        /// Kept for the object's whole life so the same recognizer, with its bindings, can be
        /// removed and re-added.
        /// </summary>
        private readonly TapGestureRecognizer _tapGestureRecognizer;
        #endregion

        #region Constructors
        public SvgImage()
        {
            _tapGestureRecognizer = new TapGestureRecognizer();
            // Source is this image rather than its BindingContext, so the recognizer always reads
            // this control's Command and CommandParameter.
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
        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }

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

        /// <summary>
        /// True leaves the image without its tap, so taps reach the views under it.
        /// </summary>
        public bool IsShowOnlyImageWithoutGestures
        {
            get => (bool)GetValue(IsShowOnlyImageWithoutGesturesProperty);
            set => SetValue(IsShowOnlyImageWithoutGesturesProperty, value);
        }
        #endregion

        #region Implementation of ITouchandPressEffect interface
        /// <summary>
        /// Explicit interface member that forwards to the image's own IsEnabled, so the effect's
        /// enabled state and the view's are one value.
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

        #region Methods
        /// <summary>
        /// Example: setting true removes the recognizer, so a tap reaches the view beneath; setting
        /// false again re-adds it, checking Contains first so the recognizer is never added twice.
        /// </summary>
        private static void OnIsShowOnlyImageWithoutGesturesProperty(BindableObject bindable, object oldValue, object newValue)
        {
            // A bindable of any other type is ignored.
            if (!(bindable is SvgImage image))
                return;

            // Convert.ToBoolean reads the boxed new value.
            if (Convert.ToBoolean(newValue))
                image.GestureRecognizers.Remove(image._tapGestureRecognizer);
            else if (!image.GestureRecognizers.Contains(image._tapGestureRecognizer))
                image.GestureRecognizers.Add(image._tapGestureRecognizer);
        }
        #endregion
    }
}
