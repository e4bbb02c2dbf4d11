/*
 * Builds an image button from a content view holding a grid, with an inner SvgImage and, when one
 * is given, a loading view in the same cell. Most image settings are the button's own bindable
 * properties, bound one to one onto the inner image in the constructor, so callers set them on the
 * button; Image alone is pushed across by its change callback. The button owns the tap recognizer,
 * whose Command and CommandParameter follow the button's properties, while the inner image is made
 * tap-free. Changes to IsLoading and LoadingIndicatorView both end in UpdateLoading, which
 * switches visibility between the image and the loading view.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Pelvilix.MVVM.Views.Animations;
using Pelvilix.MVVM.Views.Effects;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// A button drawn as an SVG image: the image (Image, a "resource://" name) is laid out by the
    /// Image* properties inside the button's own area, and a tap runs Command unless
    /// IsShowOnlyImageWithoutGestures is set. While IsLoading, LoadingIndicatorView stands in for
    /// the image.
    /// </summary>
    public class SvgImageButton : ContentView, ITouchAndPressEffect
    {
        #region DP
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SvgImageButton));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SvgImageButton));

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(AnimationTypes), typeof(SvgImageButton), AnimationTypes.Scale);

        public static readonly BindableProperty AnimationParameterProperty =
            BindableProperty.Create(nameof(AnimationParameter), typeof(double?), typeof(SvgImageButton), 0.9);

        /// <summary>
        /// Sets the inner image's Source directly on each change; a value that is not a string is
        /// passed on as null. The cast assumes the bindable is an SvgImageButton, whose constructor
        /// has already created the image.
        /// </summary>
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image), typeof(string), typeof(SvgImageButton),
                propertyChanged: (bindable, oldValue, newValue) => ((SvgImageButton)bindable)._image.Source = newValue is string image ? image : null);

        /// <summary>
        /// -1 matches the default WidthRequest of a view, so the inner image makes no size request
        /// until ImageWidth is set.
        /// </summary>
        public static readonly BindableProperty ImageWidthProperty =
            BindableProperty.Create(nameof(ImageWidth), typeof(double), typeof(SvgImageButton), -1d);

        public static readonly BindableProperty ImageHeightProperty =
            BindableProperty.Create(nameof(ImageHeight), typeof(double), typeof(SvgImageButton), -1d);

        /// <summary>
        /// AspectFit keeps the whole picture visible inside the image's area unless changed.
        /// </summary>
        public static readonly BindableProperty ImageAspectProperty =
            BindableProperty.Create(nameof(ImageAspect), typeof(Aspect), typeof(SvgImageButton), Aspect.AspectFit);

        /// <summary>
        /// Center places the image in the middle of the button unless changed.
        /// </summary>
        public static readonly BindableProperty ImageHorizontalOptionsProperty =
            BindableProperty.Create(nameof(ImageHorizontalOptions), typeof(LayoutOptions), typeof(SvgImageButton), LayoutOptions.Center);

        public static readonly BindableProperty ImageVerticalOptionsProperty =
            BindableProperty.Create(nameof(ImageVerticalOptions), typeof(LayoutOptions), typeof(SvgImageButton), LayoutOptions.Center);

        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(SvgImageButton), Color.Default);

        public static readonly BindableProperty IsShowOnlyImageWithoutGesturesProperty =
            BindableProperty.Create(nameof(IsShowOnlyImageWithoutGestures), typeof(bool), typeof(SvgImageButton), false,
                propertyChanged: OnIsShowOnlyImageWithoutGesturesProperty);

        /// <summary>
        /// Every change, in either direction, re-runs UpdateLoading.
        /// </summary>
        public static readonly BindableProperty IsLoadingProperty =
            BindableProperty.Create(nameof(IsLoading), typeof(bool), typeof(SvgImageButton), false,
                propertyChanged: (bindable, oldValue, newValue) => ((SvgImageButton)bindable).UpdateLoading());

        /// <summary>
        /// The callback moves the view into and out of the grid and then refreshes visibility.
        /// </summary>
        public static readonly BindableProperty LoadingIndicatorViewProperty =
            BindableProperty.Create(nameof(LoadingIndicatorView), typeof(View), typeof(SvgImageButton),
                propertyChanged: OnLoadingIndicatorViewProperty);
        #endregion

        #region Fields
        /// <summary>
        /// The inner image, created once by this button and never replaced.
        /// </summary>
        private readonly SvgImage _image;
        /// <summary>
        /// Grid in which the image and the loading view share a cell, so one covers the other and
        /// visibility decides which shows.
        /// </summary>
        private readonly Xamarin.Forms.Grid _layout;
        private readonly TapGestureRecognizer _tapGestureRecognizer;
        #endregion

        #region Constructors
        public SvgImageButton()
        {
            // The inner image is made tap-free so that a tap lands on this button's own
            // recognizer, which carries the command.
            _image = new SvgImage { IsShowOnlyImageWithoutGestures = true };
            // Each binding uses this button as Source, so a change to the button's Image* or
            // TintColor property reaches the inner image.
            _image.SetBinding(WidthRequestProperty, new Binding { Source = this, Path = ImageWidthProperty.PropertyName });
            _image.SetBinding(HeightRequestProperty, new Binding { Source = this, Path = ImageHeightProperty.PropertyName });
            _image.SetBinding(SvgImage.AspectProperty, new Binding { Source = this, Path = ImageAspectProperty.PropertyName });
            _image.SetBinding(HorizontalOptionsProperty, new Binding { Source = this, Path = ImageHorizontalOptionsProperty.PropertyName });
            _image.SetBinding(VerticalOptionsProperty, new Binding { Source = this, Path = ImageVerticalOptionsProperty.PropertyName });
            _image.SetBinding(SvgImage.TintColorProperty, new Binding { Source = this, Path = TintColorProperty.PropertyName });

            // The image is the grid's first child; a loading view added later goes into the same
            // default cell, above it.
            _layout = new Xamarin.Forms.Grid();
            _layout.Children.Add(_image);
            Content = _layout;

            // As in SvgImage, the same instance is kept in a field so it can be removed and
            // re-added with its bindings.
            _tapGestureRecognizer = new TapGestureRecognizer();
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
            // Added unconditionally; IsShowOnlyImageWithoutGestures defaults to false, so no
            // callback removes it until that property is set to true.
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

        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public double ImageWidth
        {
            get => (double)GetValue(ImageWidthProperty);
            set => SetValue(ImageWidthProperty, value);
        }

        public double ImageHeight
        {
            get => (double)GetValue(ImageHeightProperty);
            set => SetValue(ImageHeightProperty, value);
        }

        public Aspect ImageAspect
        {
            get => (Aspect)GetValue(ImageAspectProperty);
            set => SetValue(ImageAspectProperty, value);
        }

        public LayoutOptions ImageHorizontalOptions
        {
            get => (LayoutOptions)GetValue(ImageHorizontalOptionsProperty);
            set => SetValue(ImageHorizontalOptionsProperty, value);
        }

        public LayoutOptions ImageVerticalOptions
        {
            get => (LayoutOptions)GetValue(ImageVerticalOptionsProperty);
            set => SetValue(ImageVerticalOptionsProperty, value);
        }

        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }

        /// <summary>
        /// True leaves the button without its tap, so taps reach the views under it.
        /// </summary>
        public bool IsShowOnlyImageWithoutGestures
        {
            get => (bool)GetValue(IsShowOnlyImageWithoutGesturesProperty);
            set => SetValue(IsShowOnlyImageWithoutGesturesProperty, value);
        }

        public bool IsLoading
        {
            get => (bool)GetValue(IsLoadingProperty);
            set => SetValue(IsLoadingProperty, value);
        }

        public View LoadingIndicatorView
        {
            get => (View)GetValue(LoadingIndicatorViewProperty);
            set => SetValue(LoadingIndicatorViewProperty, value);
        }
        #endregion

        #region Implementation of ITouchandPressEffect interface
        /// <summary>
        /// Forwards to the button's own IsEnabled, so the effect and the view share one enabled
        /// state.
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
        private static void OnIsShowOnlyImageWithoutGesturesProperty(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is SvgImageButton button))
                return;

            // True removes the recognizer; false re-adds it only when absent, so repeating false
            // never leaves two.
            if (Convert.ToBoolean(newValue))
                button.GestureRecognizers.Remove(button._tapGestureRecognizer);
            else if (!button.GestureRecognizers.Contains(button._tapGestureRecognizer))
                button.GestureRecognizers.Add(button._tapGestureRecognizer);
        }

        /// <summary>
        /// Unlike the gesture callback, this one casts directly, so it expects an SvgImageButton.
        /// </summary>
        private static void OnLoadingIndicatorViewProperty(BindableObject bindable, object oldValue, object newValue)
        {
            var button = (SvgImageButton)bindable;

            // The previous view is taken out first so the grid never holds two loading views.
            if (oldValue is View oldView)
                button._layout.Children.Remove(oldView);

            // A null new value adds nothing, and the image still follows IsLoading.
            if (newValue is View newView)
                button._layout.Children.Add(newView);

            // Runs after the grid change so a newly added view at once gets the visibility that
            // matches the current IsLoading.
            button.UpdateLoading();
        }

        /// <summary>
        /// The loading view is shown only while loading, and the image only while not.
        /// </summary>
        private void UpdateLoading()
        {
            // Example: IsLoading true with no loading view hides the image and shows nothing; with
            // a view, the image hides and the view shows. False shows the image and hides the
            // view.
            _image.IsVisible = !IsLoading;

            // The loading view is optional, hence the null check.
            if (LoadingIndicatorView != null)
                LoadingIndicatorView.IsVisible = IsLoading;
        }
        #endregion
    }
}
