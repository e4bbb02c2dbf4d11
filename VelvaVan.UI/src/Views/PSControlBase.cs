/*
 * Keeps the shared state of a form field in bindable properties and hands each change to a hook in
 * the derived control. Title, border colour and placeholder colour pass their new value to
 * abstract hooks that the subclass must fill in. Changes to IsRequired and WasVisited both call
 * Validate, so the shown message follows those flags. IsValid and WasVisited bind two-way, so a
 * view model can read the field's state or reset it. A new field starts valid and unvisited, so it
 * shows no error before the user has been in it.
 */
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// A form field: its title, whether it must be filled, whether it is valid, the message shown
    /// when it is not and whether the user has left it once. The field itself (a drop-down, an
    /// editor, an entry) lives in the derived control, which hears each change.
    /// </summary>
    public abstract class PSControlBase : StackLayout
    {
        #region Bindable properties

        /// <summary>
        /// Only the new title reaches the hook; the old value is dropped.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(PSControlBase), null, propertyChanged: (b, o, n) => ((PSControlBase)b).OnTitlePropertyChanged((string)n));

        public static readonly BindableProperty IsRequiredProperty =
            BindableProperty.Create(nameof(IsRequired), typeof(bool), typeof(PSControlBase), false, propertyChanged: (b, o, n) => ((PSControlBase)b).OnIsRequiredPropertyChanged());

        /// <summary>
        /// IsValid has no change callback, so setting it from outside does not refresh the shown
        /// message; the message changes only on the next Validate in the derived control.
        /// </summary>
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(PSControlBase), true, BindingMode.TwoWay);

        /// <summary>
        /// The message also has no callback; a new text shows up only when Validate next runs.
        /// </summary>
        public static readonly BindableProperty ValidationMessageProperty =
            BindableProperty.Create(nameof(ValidationMessage), typeof(string), typeof(PSControlBase), null);

        /// <summary>
        /// Two-way, so a view model can set WasVisited back to false; that reruns Validate and
        /// hides the message again.
        /// </summary>
        public static readonly BindableProperty WasVisitedProperty =
            BindableProperty.Create(nameof(WasVisited), typeof(bool), typeof(PSControlBase), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((PSControlBase)b).OnWasVisitedPropertyChanged((bool)n));

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(PSControlBase), Color.Default, propertyChanged: (b, o, n) => ((PSControlBase)b).OnBorderPropertyChanged((Color)n));

        public static readonly BindableProperty PlaceholderColorProperty =
            BindableProperty.Create(nameof(PlaceholderColor), typeof(Color), typeof(PSControlBase), Color.Default, propertyChanged: (b, o, n) => ((PSControlBase)b).OnPlaceholderColorPropertyChanged((Color)n));

        #endregion

        #region Properties

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set => SetValue(IsRequiredProperty, value);
        }

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        public string ValidationMessage
        {
            get => (string)GetValue(ValidationMessageProperty);
            set => SetValue(ValidationMessageProperty, value);
        }

        public bool WasVisited
        {
            get => (bool)GetValue(WasVisitedProperty);
            set => SetValue(WasVisitedProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Color PlaceholderColor
        {
            get => (Color)GetValue(PlaceholderColorProperty);
            set => SetValue(PlaceholderColorProperty, value);
        }

        #endregion

        #region Methods

        protected abstract void OnTitlePropertyChanged(string newValue);

        protected abstract void OnBorderPropertyChanged(Color newValue);

        protected abstract void OnPlaceholderColorPropertyChanged(Color newValue);

        /// <summary>
        /// Shows or clears the validation message.
        /// </summary>
        protected abstract void Validate();

        /// <summary>
        /// A derived override that skips the base call also skips revalidation when IsRequired
        /// changes.
        /// </summary>
        protected virtual void OnIsRequiredPropertyChanged()
        {
            Validate();
        }

        protected virtual void OnWasVisitedPropertyChanged(bool newValue)
        {
            Validate();
        }

        #endregion
    }
}
