/*
 * Wraps a CustomEntry and an error label, stacked with no spacing between them. Text flows both
 * ways: setting Text pushes it into the entry, and leaving the entry copies what was typed back
 * into Text, marks the field visited and validates. Validate works out IsValid for required
 * fields, shows the message only when the field is invalid and visited, and then calls
 * UpdateColors. UpdateColors picks the border colour and the text colour from the enabled,
 * focused, valid and visited state. The entry's starting text colour is kept so it can come back
 * when the field is re-enabled.
 */
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// A one-line form field: an entry whose placeholder is the title, with the validation
    /// message under it. Its border takes the focused colour while typed into, the validation
    /// colour once left invalid, and the disabled colours while disabled.
    /// </summary>
    public class PSEntry : PSTextControlBase
    {
        #region Bindable properties

        /// <summary>
        /// ReturnType and EntryHeight go straight to the inner entry; the height default of -1 is
        /// Xamarin's unset height request.
        /// </summary>
        public static readonly BindableProperty ReturnTypeProperty =
            BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(PSEntry), ReturnType.Default, propertyChanged: (b, o, n) => ((PSEntry)b)._entry.ReturnType = (ReturnType)n);

        public static readonly BindableProperty EntryHeightProperty =
            BindableProperty.Create(nameof(EntryHeight), typeof(double), typeof(PSEntry), -1d, propertyChanged: (b, o, n) => ((PSEntry)b)._entry.HeightRequest = (double)n);

        /// <summary>
        /// Each of the four colour properties only reruns UpdateColors, so a new colour shows at
        /// once in whichever state uses it.
        /// </summary>
        public static readonly BindableProperty FocusedColorProperty =
            BindableProperty.Create(nameof(FocusedColor), typeof(Color), typeof(PSEntry), Color.Default, propertyChanged: (b, o, n) => ((PSEntry)b).UpdateColors());

        public static readonly BindableProperty ValidationColorProperty =
            BindableProperty.Create(nameof(ValidationColor), typeof(Color), typeof(PSEntry), Color.Default, propertyChanged: (b, o, n) => ((PSEntry)b).UpdateColors());

        public static readonly BindableProperty DisabledColorProperty =
            BindableProperty.Create(nameof(DisabledColor), typeof(Color), typeof(PSEntry), Color.Default, propertyChanged: (b, o, n) => ((PSEntry)b).UpdateColors());

        public static readonly BindableProperty DisabledTextColorProperty =
            BindableProperty.Create(nameof(DisabledTextColor), typeof(Color), typeof(PSEntry), Color.Default, propertyChanged: (b, o, n) => ((PSEntry)b).UpdateColors());

        #endregion

        #region Fields

        protected readonly CustomEntry _entry = new CustomEntry();
        private readonly Label _errorLabel = new Label { IsVisible = false };
        /// <summary>
        /// Any later change to the inner entry's TextColor is overwritten here on the next
        /// UpdateColors call while the field is enabled.
        /// </summary>
        private Color _textColor;

        #endregion

        #region Constructors

        public PSEntry()
        {
            Orientation = StackOrientation.Vertical;
            Spacing = 0;
            // This is read before any UpdateColors call, so the stored colour is the entry's own
            // colour and not DisabledTextColor.
            _textColor = _entry.TextColor;
            _errorLabel.SetDynamicResource(StyleProperty, "EJErrorLabel");
            Children.Add(_entry);
            Children.Add(_errorLabel);

            // Focusing only recolours the border; validation waits until the field is left.
            _entry.Focused += (sender, e) => UpdateColors();
            _entry.Unfocused += (sender, e) =>
            {
                // What was typed goes to Text before the field counts as visited, since
                // Validate reads Text.
                Text = _entry.Text;
                WasVisited = true;
                Validate();
            };

            IsValid = true;
        }

        #endregion

        #region Properties

        public ReturnType ReturnType
        {
            get => (ReturnType)GetValue(ReturnTypeProperty);
            set => SetValue(ReturnTypeProperty, value);
        }

        public double EntryHeight
        {
            get => (double)GetValue(EntryHeightProperty);
            set => SetValue(EntryHeightProperty, value);
        }

        public Color FocusedColor
        {
            get => (Color)GetValue(FocusedColorProperty);
            set => SetValue(FocusedColorProperty, value);
        }

        public Color ValidationColor
        {
            get => (Color)GetValue(ValidationColorProperty);
            set => SetValue(ValidationColorProperty, value);
        }

        public Color DisabledColor
        {
            get => (Color)GetValue(DisabledColorProperty);
            set => SetValue(DisabledColorProperty, value);
        }

        public Color DisabledTextColor
        {
            get => (Color)GetValue(DisabledTextColorProperty);
            set => SetValue(DisabledTextColorProperty, value);
        }

        #endregion

        #region Methods

        /// <summary>
        /// IsEnabled comes from the view itself and has no hook in the base class, so it is
        /// forwarded here. Disabling the wrapper then blocks typing in the inner entry and switches
        /// it to the disabled colours.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == IsEnabledProperty.PropertyName)
            {
                _entry.IsEnabled = IsEnabled;
                UpdateColors();
            }
        }

        protected override void OnTitlePropertyChanged(string newValue)
        {
            _entry.Placeholder = newValue;
        }

        protected override void OnBorderPropertyChanged(Color newValue)
        {
            UpdateColors();
        }

        protected override void OnPlaceholderColorPropertyChanged(Color newValue)
        {
            _entry.PlaceholderColor = newValue;
        }

        /// <summary>
        /// Runs both for a bound value and for the copy made on unfocus. IsValid is updated for
        /// required fields even before the field is visited, while the message stays hidden until
        /// then.
        /// </summary>
        protected override void OnTextPropertyChanged(string newValue)
        {
            _entry.Text = newValue;

            if (IsRequired)
            {
                IsValid = !string.IsNullOrWhiteSpace(newValue);
            }

            Validate();
        }

        protected override void OnKeyboardPropertyChanged(Keyboard newValue)
        {
            _entry.Keyboard = newValue;
        }

        protected override void OnMaxLengthPropertyChanged(int newValue)
        {
            _entry.MaxLength = newValue;
        }

        protected override void Validate()
        {
            // A required field is invalid while empty; its message shows only once the field has
            // been left.
            if (IsRequired)
            {
                IsValid = !string.IsNullOrEmpty(Text);
            }

            // For example, a required field that is empty and not yet visited has IsValid false,
            // but the label text is empty and hidden. After unfocus, WasVisited is true and the
            // label shows ValidationMessage. If ValidationMessage is null or empty, the label
            // stays hidden even though the field is invalid.
            _errorLabel.Text = !IsValid && WasVisited ? ValidationMessage : string.Empty;
            _errorLabel.IsVisible = !string.IsNullOrEmpty(_errorLabel.Text);
            UpdateColors();
        }

        private void UpdateColors()
        {
            // The order sets the priority: disabled beats focused, and focused beats invalid. So
            // an invalid field being typed into shows FocusedColor, and switches to
            // ValidationColor only once it is left.
            _entry.BorderColor = !IsEnabled ? DisabledColor
                : _entry.IsFocused ? FocusedColor
                : !IsValid && WasVisited ? ValidationColor
                : BorderColor;
            // The text colour depends only on IsEnabled; validity never changes it.
            _entry.TextColor = IsEnabled ? _textColor : DisabledTextColor;
        }

        #endregion
    }
}
