/*
 * Declares a typed field's bindable Text, Keyboard and MaxLength and hands each new value to an
 * abstract hook, so each subclass applies it to the control it wraps. Text binds two-way by
 * default, so a subclass that sets Text from user input also updates the bound view model.
 */
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// A form field the user types into: its text (kept in step with the view model both ways),
    /// keyboard and longest length.
    /// </summary>
    public abstract class PSTextControlBase : PSControlBase
    {
        #region Bindable properties

        /// <summary>
        /// Text defaults to null. Xamarin.Forms calls the propertyChanged callback only when the
        /// value really changes, so setting the same text again does not reach
        /// OnTextPropertyChanged.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(PSTextControlBase), null, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((PSTextControlBase)b).OnTextPropertyChanged((string)n));

        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(PSTextControlBase), Keyboard.Default, propertyChanged: (b, o, n) => ((PSTextControlBase)b).OnKeyboardPropertyChanged((Keyboard)n));

        /// <summary>
        /// The default of int.MaxValue means a field with no MaxLength set has no practical length
        /// limit.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(PSTextControlBase), int.MaxValue, propertyChanged: (b, o, n) => ((PSTextControlBase)b).OnMaxLengthPropertyChanged((int)n));

        #endregion

        #region Properties

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        #endregion

        #region Methods

        /// <summary>
        /// newValue can be null, because null is the default and any binding may set it.
        /// </summary>
        protected abstract void OnTextPropertyChanged(string newValue);

        protected abstract void OnKeyboardPropertyChanged(Keyboard newValue);

        protected abstract void OnMaxLengthPropertyChanged(int newValue);

        #endregion
    }
}
