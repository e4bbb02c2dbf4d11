using System;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// A radio button drawn with SVG images in a box of RadioButtonWidth by RadioButtonHeight. It
    /// shows IsSelected, which its item sets; the tap that selects belongs to the item around it.
    /// </summary>
    public class SvgRadioButton : RadioButton
    {
        #region DP
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(SvgRadioButton), false,
                propertyChanged: (bindable, oldValue, newValue) => ((SvgRadioButton)bindable).IsChecked = Convert.ToBoolean(newValue));

        public static readonly BindableProperty RadioButtonWidthProperty =
            BindableProperty.Create(nameof(RadioButtonWidth), typeof(double), typeof(SvgRadioButton), -1d);

        public static readonly BindableProperty RadioButtonHeightProperty =
            BindableProperty.Create(nameof(RadioButtonHeight), typeof(double), typeof(SvgRadioButton), -1d);
        #endregion

        #region Properties
        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        public double RadioButtonWidth
        {
            get => (double)GetValue(RadioButtonWidthProperty);
            set => SetValue(RadioButtonWidthProperty, value);
        }

        public double RadioButtonHeight
        {
            get => (double)GetValue(RadioButtonHeightProperty);
            set => SetValue(RadioButtonHeightProperty, value);
        }
        #endregion
    }
}
