using System;
using System.Windows.Input;
using Pelvilix.Services;

namespace Pelvilix.MVVM.Commands
{
    /// <summary>
    /// A command that runs an action while CanExecute is true; an exception of the action is
    /// logged under the command's name.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        #region Fields

        private readonly string _name;
        private readonly Action<object> _execute;
        private readonly Func<bool> _canExecute;

        #endregion

        #region Constructors

        public DelegateCommand(string name, Action execute, Func<bool> canExecute = null)
            : this(name, _ => execute(), canExecute)
        {
        }

        /// <summary>
        /// The action is handed the command's parameter.
        /// </summary>
        public DelegateCommand(string name, Action<object> execute, Func<bool> canExecute = null)
        {
            _name = name;
            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Methods

        public bool CanExecute(object parameter)
        {
            return _canExecute?.Invoke() ?? true;
        }

        public void Execute(object parameter)
        {
            if (!CanExecute(parameter))
                return;

            try
            {
                _execute(parameter);
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, _name);
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
