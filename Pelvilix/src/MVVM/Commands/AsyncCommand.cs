/*
 * Runs a parameterless task as a bindable command. Execute starts ExecuteAsync without awaiting
 * it. ExecuteAsync checks CanExecute with a null parameter, awaits the task, and on failure logs
 * under _name and hands the exception to _onException. In this class, RaiseCanExecuteChanged is
 * the only thing that tells bound controls to query CanExecute again.
 */
using System;
using System.Threading.Tasks;
using Pelvilix.Data.Extensions;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.Services;

namespace Pelvilix.MVVM.Commands
{
    /// <summary>
    /// A command that runs a task. It runs only while CanExecute is true; an exception of the task
    /// is logged under the command's name and handed to onException, never thrown to the caller.
    /// </summary>
    public class AsyncCommand : IAsyncCommand
    {
        #region Fields

        private readonly string _name;
        private readonly Func<Task> _execute;
        /// <summary>
        /// Bound controls call it with their parameter, but ExecuteAsync always passes null.
        /// </summary>
        private readonly Func<object, bool> _canExecute;
        private readonly Action<Exception> _onException;
        private readonly bool _continueOnCapturedContext;

        #endregion

        #region Constructors

        public AsyncCommand(string name, Func<Task> execute, Func<object, bool> canExecute = null, Action<Exception> onException = null, bool continueOnCapturedContext = false)
        {
            _name = name;
            _execute = execute;
            _canExecute = canExecute;
            _onException = onException;
            _continueOnCapturedContext = continueOnCapturedContext;
        }

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Methods

        public bool CanExecute(object parameter)
        {
            return _canExecute?.Invoke(parameter) ?? true;
        }

        public void Execute(object parameter)
        {
            // The parameter is dropped, since the task takes none.
            ExecuteAsync().SafeFireAndForget(_continueOnCapturedContext);
        }

        public async Task ExecuteAsync()
        {
            if (!CanExecute(null))
                return;

            try
            {
                // With _continueOnCapturedContext false, the catch and _onException can run off
                // the UI thread, so a handler that touches the UI has to get back to it itself.
                await _execute().ConfigureAwait(_continueOnCapturedContext);
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, _name);
                _onException?.Invoke(ex);
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
