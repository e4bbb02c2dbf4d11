/*
 * Wraps an SVG check box and a label in one control and exposes IsChecked and CheckBoxText as
 * bindable properties. The constructor binds the inner checkBox and checkBoxLabel to these
 * properties, so pages bind only to the outer control.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Pelvilix.MVVM.Views.Controls;

namespace VelvaVan.UI.Views
{
    public partial class CustomCheckBox : Pelvilix.MVVM.Views.Controls.StackLayout
    {
        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public string CheckBoxText
        {
            get => (string)GetValue(CheckBoxTextProperty);
            set => SetValue(CheckBoxTextProperty, value);
        }

        public CustomCheckBox()
        {
            // Must run before the bindings below, because checkBox and checkBoxLabel are created
            // here.
            InitializeComponent();

            // TwoWay lets a tap on the inner box write back into IsChecked. Outer bindings default
            // to OneWay, so a page must ask for TwoWay to receive taps.
            checkBox.SetBinding(SvgCheckBox.IsCheckedProperty, new Binding
            {
                Source = this,
                Path = IsCheckedProperty.PropertyName,
                Mode = BindingMode.TwoWay,
            });

            // The label only displays CheckBoxText and never writes back to it.
            checkBoxLabel.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding
            {
                Source = this,
                Path = CheckBoxTextProperty.PropertyName,
            });
        }

        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(
            "IsChecked",
            typeof(bool),
            typeof(CustomCheckBox),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CheckBoxTextProperty = BindableProperty.Create(
            "CheckBoxText",
            typeof(string),
            typeof(CustomCheckBox),
            defaultBindingMode: BindingMode.OneWay);
    }
}
