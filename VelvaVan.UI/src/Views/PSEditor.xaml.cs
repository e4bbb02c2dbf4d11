/*
 * A Xamarin.Forms multi-line text input control that forwards base-class property changes (border,
 * placeholder, title, max length, keyboard, text) to the inner editor defined in the XAML.
 * Focusing the editor raises an EnableScroll command on a globally fetched command bus. Losing
 * focus commits the editor's text to Text, marks the field visited and validates it. Validation
 * shows the error message only after the field has been visited.
 */
using System.Linq.Expressions;
using VelvaVan.Standard.Models.App.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix;
using Pelvilix.Enums;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;
namespace VelvaVan.UI.Views
{
	public partial class PSEditor : PSTextControlBase
    {
        public static readonly BindableProperty EditorHeightProperty =
            BindableProperty.Create(nameof(EditorHeight), typeof(double), typeof(PSEditor), null, defaultBindingMode: BindingMode.OneWay, propertyChanged: OnEditorHeightPropertyChanged);

        public double EditorHeight
        {
            get => (double)GetValue(EditorHeightProperty);
            set => SetValue(EditorHeightProperty, value);
        }
        /// <summary>
        /// Resolved from the global instance when the field initializes, which happens before the
        /// constructor body runs.
        /// </summary>
        protected readonly ICommandsBus<enCustomCommand> _commandBus = DependencyService.Instance.Get<ICommandsBus<enCustomCommand>>(enDependencyFetchTarget.GlobalInstance);
        public PSEditor()
        {
            InitializeComponent();
            editor.Focused += Editor_Focused;
            editor.Unfocused += Editor_Unfocused;

            // Starts valid, so no error state exists before any input or validation.
            IsValid = true;
        }
        private void Editor_Focused(object sender, FocusEventArgs e)
        {
            //enableScroll
            _commandBus.RaiseCommand(enCustomCommand.EnableScroll);
        }
        private void Editor_Unfocused(object sender, FocusEventArgs e)
        {
            Text = editor.Text;
            // Set before Validate so that the error label can show the message for this first loss
            // of focus.
            WasVisited = true;
            Validate();
        }
        /// <summary>
        /// The static bindable-property callback casts the owner and forwards the new height to the
        /// instance handler, which sets the editor's HeightRequest.
        /// </summary>
        private static void OnEditorHeightPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((PSEditor)bindable).OnEditorHeightPropertyChanged((double)newValue);
        }
        private void OnEditorHeightPropertyChanged(double newValue)
        {
            editor.HeightRequest = newValue;
        }
        protected override void OnBorderPropertyChanged(Color newValue)
        {
            editor.BorderColor = newValue;
        }
        protected override void OnPlaceholderColorPropertyChanged(Color newValue)
        {
            editor.PlaceholderColor = newValue;
        }
        protected override void OnTitlePropertyChanged(string newValue)
        {
            editor.Placeholder = newValue;
        }
        protected override void OnMaxLengthPropertyChanged(int newValue)
        {
            editor.MaxLength = newValue;
        }
        protected override void OnTextPropertyChanged(string newValue)
        {
            editor.Text = newValue;

            if (IsRequired)
            {
                IsValid = !string.IsNullOrWhiteSpace(newValue);
            }

            Validate();
        }
        protected override void OnKeyboardPropertyChanged(Keyboard newValue)
        {
            editor.Keyboard = newValue;
        }
        protected override void Validate()
        {
            // For example, with IsRequired true and Text empty, IsValid is false; with IsRequired
            // false it is always true.
            IsValid = !IsRequired || !string.IsNullOrEmpty(Text);

            // Clearing to an empty string hides the message while the field is valid or not yet
            // visited.
            errorLabel.Text = !IsValid && WasVisited ? ValidationMessage : string.Empty;
        }
    }
}
