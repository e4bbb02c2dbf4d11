/*
 * Setting the attached value runs the change callback. It reads the display height from the
 * essentials service that SizeAttachedProperty resolves, and writes a fixed row height.
 */
using Xamarin.Forms;

namespace Pelvilix.MVVM.AttachedProperties
{
    /// <summary>
    /// Gives a grid row HeightPersentOfScreen times the screen height, in device-independent
    /// units.
    /// </summary>
    public static class GridAttachedProperties
    {
        #region DP
        public static readonly BindableProperty HeightPersentOfScreenProperty =
            BindableProperty.CreateAttached("HeightPersentOfScreen", typeof(double), typeof(GridAttachedProperties), 0d,
                propertyChanged: OnHeightPersentOfScreenProperty);
        #endregion

        #region Methods
        public static double GetHeightPersentOfScreen(BindableObject bindable) => (double)bindable.GetValue(HeightPersentOfScreenProperty);

        public static void SetHeightPersentOfScreen(BindableObject bindable, double value) => bindable.SetValue(HeightPersentOfScreenProperty, value);

        private static void OnHeightPersentOfScreenProperty(BindableObject bindable, object oldValue, object newValue)
        {
            // Only a RowDefinition is sized; any other object keeps the value and nothing else
            // happens. The height is worked out once, when the value changes: 0.25 on an
            // 800-unit-high display gives a row of 200 units, which does not follow later display
            // changes.
            if (bindable is RowDefinition row)
                row.Height = new GridLength((double)newValue * SizeAttachedProperty.GetEssentialsService().DisplayHeight);
        }
        #endregion
    }
}
