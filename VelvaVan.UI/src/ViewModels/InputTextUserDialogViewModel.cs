/*
 * Backs a popup with one text input and keeps the OK button enabled only for valid input. Its
 * value, minus any trailing dots, is published as SelectedValue. Navigation copies the input,
 * placeholder, numeric mode and padding flag from the popup info.
 */
using VelvaVan.Standard.Models.App.UserDialogs;
using VelvaVan.UI.ViewModels.Base;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VelvaVan.UI.ViewModels
{
    public class InputTextUserDialogViewModel : Base.BaseApplicationPopupViewModel<InputDialogPopupInfo>
    {
        private string _InputValue;
        private string _Placeholder;
        private bool _IsNumberMode;

        public string InputValue
        {
            get { return _InputValue; }
            set { SetProperty(ref _InputValue, value, onChanged: () => SetInputValue()); }
        }

        public string Placeholder
        {
            get { return _Placeholder; }
            set { SetProperty(ref _Placeholder, value); }
        }
        public bool IsNumberMode
        {
            get { return _IsNumberMode; }
            set { SetProperty(ref _IsNumberMode, value); }
        }


        /// <summary>
        /// Runs on every InputValue change. "3.5." gives SelectedValue "3.5" and "3.." gives "3".
        /// Input is valid when non-empty, and in number mode only when double.TryParse accepts it.
        /// </summary>
        private void SetInputValue()
        {
            SelectedValue = InputValue.EndsWith(".") ? InputValue.TrimEnd('.') : InputValue;

            bool valid = !string.IsNullOrEmpty(InputValue);
            if (IsNumberMode)
                valid = double.TryParse(InputValue, out _);

            IsEnableOkButton = valid;
        }

        protected override Task OnNavigatedProtectedWithModel(InputDialogPopupInfo p)
        {
            // InputValue is assigned before IsNumberMode, so SetInputValue may validate against
            // the previous mode. The explicit IsEnableOkButton below overrides that result and
            // also treats whitespace-only input as empty.
            InputValue = p.InputValue;
            Placeholder = p?.Placeholder;
            IsNumberMode = p?.IsNumericMode == true;
            IsEnableOkButton = !string.IsNullOrWhiteSpace(InputValue);

            IsNeedPadding = p.IsNeedPadding;

            if (IsNeedPadding)
            {
                // Padding of 24 is applied only when the popup info asks for it; otherwise
                // FramePadding keeps its existing value.
                FramePadding = 24;
            }

            return base.OnNavigatedProtectedWithModel(p);
        }
    }
}
