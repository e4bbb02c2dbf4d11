/*
 * Each attached property's change callback multiplies the new value by a display dimension from
 * the essentials service. It writes the product into the view's WidthRequest or HeightRequest.
 * Both height properties write the same HeightRequest, so the one that changed last wins. The size
 * is worked out once, when the value is set, and does not follow later display changes.
 */
using Xamarin.Forms;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;

namespace Pelvilix.MVVM.AttachedProperties
{
    /// <summary>
    /// Sizes a view as a share of the screen, in device-independent units: a width of
    /// WidthPersentOfScreen times the screen width, a height of HeightPersentOfHeightScreen times
    /// its height or HeightPersentOfWidthScreen times its width (0.5 is half).
    /// </summary>
    public static class SizeAttachedProperty
    {
        #region DP
        /// <summary>
        /// The default of 0 means an unset property never runs the callback, and setting 0
        /// explicitly does not run it either, since the value does not change. For example, 0.5 on
        /// a 400-unit-wide display asks for a width of 200.
        /// </summary>
        public static readonly BindableProperty WidthPersentOfScreenProperty =
            BindableProperty.CreateAttached("WidthPersentOfScreen", typeof(double), typeof(SizeAttachedProperty), 0d,
                propertyChanged: (bindable, oldValue, newValue) => SetRequest(bindable, VisualElement.WidthRequestProperty, (double)newValue * GetEssentialsService().DisplayWidth));

        public static readonly BindableProperty HeightPersentOfHeightScreenProperty =
            BindableProperty.CreateAttached("HeightPersentOfHeightScreen", typeof(double), typeof(SizeAttachedProperty), 0d,
                propertyChanged: (bindable, oldValue, newValue) => SetRequest(bindable, VisualElement.HeightRequestProperty, (double)newValue * GetEssentialsService().DisplayHeight));

        /// <summary>
        /// Scaling the height by the width keeps a view square when paired with the same
        /// WidthPersentOfScreen: 0.3 and 0.3 on a 400-unit-wide display give 120 by 120.
        /// </summary>
        public static readonly BindableProperty HeightPersentOfWidthScreenProperty =
            BindableProperty.CreateAttached("HeightPersentOfWidthScreen", typeof(double), typeof(SizeAttachedProperty), 0d,
                propertyChanged: (bindable, oldValue, newValue) => SetRequest(bindable, VisualElement.HeightRequestProperty, (double)newValue * GetEssentialsService().DisplayWidth));
        #endregion

        #region Methods
        public static double GetWidthPersentOfScreen(BindableObject bindable) => (double)bindable.GetValue(WidthPersentOfScreenProperty);

        public static void SetWidthPersentOfScreen(BindableObject bindable, double value) => bindable.SetValue(WidthPersentOfScreenProperty, value);

        public static double GetHeightPersentOfHeightScreen(BindableObject bindable) => (double)bindable.GetValue(HeightPersentOfHeightScreenProperty);

        public static void SetHeightPersentOfHeightScreen(BindableObject bindable, double value) => bindable.SetValue(HeightPersentOfHeightScreenProperty, value);

        public static double GetHeightPersentOfWidthScreen(BindableObject bindable) => (double)bindable.GetValue(HeightPersentOfWidthScreenProperty);

        public static void SetHeightPersentOfWidthScreen(BindableObject bindable, double value) => bindable.SetValue(HeightPersentOfWidthScreenProperty, value);

        /// <summary>
        /// Resolved again on every call, and also used by GridAttachedProperties for the display
        /// height.
        /// </summary>
        internal static IEssentialsService GetEssentialsService() => DependencyService.Instance.Get<IEssentialsService>();

        private static void SetRequest(BindableObject bindable, BindableProperty requestProperty, double value)
        {
            // Objects that are not visual elements keep the attached value but get no size
            // request.
            if (bindable is VisualElement)
                bindable.SetValue(requestProperty, value);
        }
        #endregion
    }
}
