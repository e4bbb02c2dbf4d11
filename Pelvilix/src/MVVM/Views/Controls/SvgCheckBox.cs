using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// A check box drawn with SVG images: CheckedImage while checked, in a box of CheckboxWidth by
    /// CheckboxHeight inside the view's own area. A tap switches IsChecked.
    /// </summary>
    public class SvgCheckBox : Xamarin.Forms.CheckBox
    {
        #region DP
        public static readonly BindableProperty CheckboxWidthProperty =
            BindableProperty.Create(nameof(CheckboxWidth), typeof(double), typeof(SvgCheckBox), -1d);

        public static readonly BindableProperty CheckboxHeightProperty =
            BindableProperty.Create(nameof(CheckboxHeight), typeof(double), typeof(SvgCheckBox), -1d);

        public static readonly BindableProperty CheckedImageProperty =
            BindableProperty.Create(nameof(CheckedImage), typeof(string), typeof(SvgCheckBox));
        #endregion

        #region Properties
        public double CheckboxWidth
        {
            get => (double)GetValue(CheckboxWidthProperty);
            set => SetValue(CheckboxWidthProperty, value);
        }

        public double CheckboxHeight
        {
            get => (double)GetValue(CheckboxHeightProperty);
            set => SetValue(CheckboxHeightProperty, value);
        }

        public string CheckedImage
        {
            get => (string)GetValue(CheckedImageProperty);
            set => SetValue(CheckedImageProperty, value);
        }
        #endregion
    }
}
