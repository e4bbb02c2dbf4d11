/*
 * Drives a ticket rename panel. Opening it copies the current name into an editable copy; saving
 * checks that copy and writes it back, while closing drops it. The current name starts as a
 * translated default. Each edit re-queries SaveCommand, whose can-execute check validates the text
 * and stores the result in IsNameValid.
 */
using System.Text.RegularExpressions;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;

namespace VelvaVan.UI.ViewModels
{
    public class ChangeTicketNameViewModel : BaseApplicationViewModel
    {
        #region Constructor

        public ChangeTicketNameViewModel()
        {
            CloseCommand = new DelegateCommand("CloseCommand", () => IsVisible = false);
            SaveCommand = new DelegateCommand("SaveCommand", ChangeTicketName, () =>
            {
                // Validation runs inside the can-execute check, so IsNameValid is updated whenever
                // the command is re-queried.
                ValidateChangedName();
                return IsNameValid;
            });

            _currentTicketName = _translateExtensionService.Translate("tickets.create_ticket_panel.default_name", false, false);
        }
        #endregion

        #region Private Fields

        private bool _isVisible;
        private string _currentTicketName;
        private string _changedTicketName;
        private string _IconName;
        private bool _isNameValid = true;
        #endregion

        #region   Properties

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                // Opening reloads the edit text from the current name, so edits dropped by closing
                // do not carry over.
                if (value)
                {
                    ChangedTicketName = CurrentTicketName;
                }
                SetProperty(ref _isVisible, value);
            }
        }

        public bool IsNameValid
        {
            get => _isNameValid;
            set => SetProperty(ref _isNameValid, value);
        }

        private void ValidateChangedName()
        {
            // A null or empty name fails before the pattern is tried.
            IsNameValid = !string.IsNullOrEmpty(_changedTicketName) && Regex.Match(_changedTicketName, "^[\\w-!,.\\u2018\\u2019\\u201A\\u201b\\u2032'&\\s]+$").Success;
        }

        public string CurrentTicketName
        {
            get => _currentTicketName;
            set => SetProperty(ref _currentTicketName, value);
        }

        public string ChangedTicketName
        {
            get => _changedTicketName;
            set
            {
                SetProperty(ref _changedTicketName, value);
                // Makes the view re-query SaveCommand, which validates the new text.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public string IconName
        {
            get => _IconName;
            set => SetProperty(ref _IconName, value);
        }

        #endregion

        #region Commands
        public System.Windows.Input.ICommand CloseCommand { get; }

        public DelegateCommand SaveCommand { get; }
        #endregion

        #region Command Functions

        private void ChangeTicketName()
        {
            // Commits the edited name and closes the panel; the next opening overwrites
            // ChangedTicketName again.
            CurrentTicketName = ChangedTicketName;
            IsVisible = false;
        }
        #endregion
    }
}
