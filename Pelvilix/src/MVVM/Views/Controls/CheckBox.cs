/*
 * Wraps the platform check box in a ContentView and exposes its size, alignment, color and checked
 * state as bindable properties on the wrapper. In the constructor, each inner property is bound
 * back to the matching wrapper property, with the wrapper itself as the binding source. Height and
 * width also pass through change callbacks that set the inner minimum size. A tap recognizer on
 * the wrapper flips IsChecked, and a two-way binding carries that change to the inner control.
 */
using Xamarin.Forms;
using Pelvilix.MVVM.Commands;

namespace Pelvilix.MVVM.Views.Controls
{
    public class CheckBox : ContentView
    {
        /// <summary>
        /// The inner control is created once in the constructor and becomes the wrapper's Content.
        /// The wrapper forwards every Checkbox* property, IsChecked and CheckBoxColor to it.
        /// </summary>
        private readonly global::Xamarin.Forms.CheckBox _checkbox;

        public static readonly BindableProperty CheckboxHeightProperty = BindableProperty.Create(nameof(CheckboxHeight),
            typeof(double), typeof(CheckBox), null, BindingMode.OneWay, null, OnCheckboxHeightPropertyChanged);

        public double CheckboxHeight
        {
            get => (double) GetValue(CheckboxHeightProperty);
            set => SetValue(CheckboxHeightProperty, value);
        }

        /// <summary>
        /// Runs whenever CheckboxHeight changes and forwards the new value to the instance. The
        /// height then reaches the inner control twice: through the HeightRequest binding and
        /// through the minimum height set here.
        /// </summary>
        private static void OnCheckboxHeightPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var self = bindable as CheckBox;
            self?.OnCheckboxHeightChanged((double) newValue);
        }

        public void OnCheckboxHeightChanged(double height)
        {
            // Keeps the inner control's minimum height equal to the requested height.
            _checkbox.MinimumHeightRequest = height;
        }

        public static readonly BindableProperty CheckboxWidthProperty = BindableProperty.Create(nameof(CheckboxWidth),
            typeof(double), typeof(CheckBox), null, BindingMode.OneWay, null, OnCheckboxWidthPropertyChanged);

        public double CheckboxWidth
        {
            get => (double) GetValue(CheckboxWidthProperty);
            set => SetValue(CheckboxWidthProperty, value);
        }

        private static void OnCheckboxWidthPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var self = bindable as CheckBox;
            self?.OnCheckboxWidthChanged((double) newValue);
        }

        /// <summary>
        /// The parameter is named height, but the value is copied into the inner control's minimum
        /// width, pairing with the WidthRequest binding.
        /// </summary>
        public void OnCheckboxWidthChanged(double height)
        {
            _checkbox.MinimumWidthRequest = height;
        }

        /// <summary>
        /// The default of Center matches the options the constructor first gives the inner control.
        /// </summary>
        public static readonly BindableProperty CheckboxHorizontalOptionsProperty =
            BindableProperty.Create(nameof(CheckboxHorizontalOptions), typeof(LayoutOptions), typeof(CheckBox),
                LayoutOptions.Center);

        public LayoutOptions CheckboxHorizontalOptions
        {
            get => (LayoutOptions) GetValue(CheckboxHorizontalOptionsProperty);
            set => SetValue(CheckboxHorizontalOptionsProperty, value);
        }

        public static readonly BindableProperty CheckboxVerticalOptionsProperty =
            BindableProperty.Create(nameof(CheckboxVerticalOptions), typeof(LayoutOptions), typeof(CheckBox),
                LayoutOptions.Center);

        public LayoutOptions CheckboxVerticalOptions
        {
            get => (LayoutOptions) GetValue(CheckboxVerticalOptionsProperty);
            set => SetValue(CheckboxVerticalOptionsProperty, value);
        }

        /// <summary>
        /// Declared nullable with a default of false. The constructor's two-way binding links it to
        /// the inner control's checked state.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked),
            typeof(bool?), typeof(CheckBox), false, BindingMode.OneWay);

        public bool? IsChecked
        {
            get => (bool?) GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public static readonly BindableProperty CheckBoxColorProperty = BindableProperty.Create(nameof(CheckBoxColor),
            typeof(Color), typeof(CheckBox), null, BindingMode.OneWay);

        public Color CheckBoxColor
        {
            get => (Color) GetValue(CheckBoxColorProperty);
            set => SetValue(CheckBoxColorProperty, value);
        }

        public CheckBox()
        {
            _checkbox = new global::Xamarin.Forms.CheckBox
            {
                // These initial options apply until the bindings below push the wrapper's own
                // values.
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            // Every binding names this wrapper as its source and a wrapper property as its path.
            // As a result, the inner control follows whatever is set on the wrapper, whether from
            // XAML or from a view model.
            _checkbox.SetBinding(HeightRequestProperty,
                new Binding {Source = this, Path = CheckboxHeightProperty.PropertyName});
            _checkbox.SetBinding(WidthRequestProperty,
                new Binding {Source = this, Path = CheckboxWidthProperty.PropertyName});
            _checkbox.SetBinding(HorizontalOptionsProperty,
                new Binding {Source = this, Path = CheckboxHorizontalOptionsProperty.PropertyName});
            _checkbox.SetBinding(VerticalOptionsProperty,
                new Binding {Source = this, Path = CheckboxVerticalOptionsProperty.PropertyName});
            // Only this binding is two-way. A change made on the inner control is written back to
            // IsChecked, and a value set on IsChecked updates the inner control.
            _checkbox.SetBinding(global::Xamarin.Forms.CheckBox.IsCheckedProperty,
                new Binding {Source = this, Path = IsCheckedProperty.PropertyName, Mode = BindingMode.TwoWay});
            _checkbox.SetBinding(global::Xamarin.Forms.CheckBox.ColorProperty,
                new Binding {Source = this, Path = CheckBoxColorProperty.PropertyName});

            Content = _checkbox;
            // The command's action negates IsChecked, so a false value becomes true and a true
            // value becomes false.
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new DelegateCommand("TapCommand", () => IsChecked = !IsChecked)
            });
        }
    }
}
