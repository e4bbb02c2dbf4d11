/*
 * Extends the library entry control with three bindable properties: border color, a maximum width
 * and a fit-width flag. Each is stored through the bindable property system and binds two-way by
 * default.
 */
using Pelvilix.MVVM.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    public class CustomEntry : Pelvilix.MVVM.Views.Controls.Entry
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(CustomEntry), Color.Black, BindingMode.TwoWay);
        /// <summary>
        /// The default 0.0 is a double literal because it must match typeof(double), or Create
        /// rejects the default value.
        /// </summary>
        public static readonly BindableProperty MaximiumWidthProperty = BindableProperty.Create("MaximiumWidth", typeof(double), typeof(CustomEntry), 0.0, BindingMode.TwoWay);
        public static readonly BindableProperty IsFitWidthProperty = BindableProperty.Create("IsFitWidth", typeof(bool), typeof(CustomEntry), false, BindingMode.TwoWay);

        public Xamarin.Forms.Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double MaximiumWidth
        {
            get => (double)GetValue(MaximiumWidthProperty);
            set => SetValue(MaximiumWidthProperty, value);
        }

        /// <summary>
        /// Starts false unless a setter or binding changes it.
        /// </summary>
        public bool IsFitWidth
        {
            get => (bool)GetValue(IsFitWidthProperty);
            set => SetValue(IsFitWidthProperty, value);
        }

    }
}
