/*
 * Runs an action that takes a T as a bindable command, synchronously. CanExecute and both Execute
 * overloads turn the object parameter into a T the same way, so the predicate and the action see
 * the same value. Execute(T) checks CanExecute, runs the action, and logs any exception under
 * _name instead of throwing it.
 */
using System;
using System.Windows.Input;
using Pelvilix.Services;

namespace Pelvilix.MVVM.Commands
{
    /// <summary>
    /// A DelegateCommand whose action takes a parameter of type T; a parameter that is not a T
    /// runs it with default(T).
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        #region Fields

        private readonly string _name;
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        #endregion

        #region Constructors

        public DelegateCommand(string name, Action<T> execute, Func<T, bool> canExecute = null)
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
            return _canExecute?.Invoke(parameter is T value ? value : default) ?? true;
        }

        public void Execute(object parameter)
        {
            Execute(parameter is T value ? value : default);
        }

        public void Execute(T parameter)
        {
            // The T goes back through the object overload, where it still matches T, so it reaches
            // the predicate unchanged.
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
