/*
 * Extends the multiline editor with a bindable border color that bindings and styles can set.
 */
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    public class CustomEditor : Editor
    {
        /// <summary>
        /// Defaults to black and binds two-way by default.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =  BindableProperty.Create("BorderColor", typeof(Color), typeof(CustomEditor), Color.Black, BindingMode.TwoWay);

        public Xamarin.Forms.Color BorderColor
        { 
            get => (Color)GetValue(BorderColorProperty); 
            set => SetValue(BorderColorProperty, value); 
        }
    }
}
