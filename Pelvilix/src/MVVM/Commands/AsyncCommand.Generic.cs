/*
 * Runs a task that takes a T as a bindable command. Execute turns the control's object parameter
 * into a T and starts ExecuteAsync without awaiting it. ExecuteAsync checks CanExecute, awaits the
 * task, and on an exception logs it under _name and then hands it to _onException.
 */
using System;
using System.Threading.Tasks;
using Pelvilix.Data.Extensions;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.Services;

namespace Pelvilix.MVVM.Commands
{
    /// <summary>
    /// A command that runs a task with a parameter of type T, on the same terms as AsyncCommand.
    /// </summary>
    public class AsyncCommand<T> : IAsyncCommand<T>
    {
        #region Fields

        private readonly string _name;
        private readonly Func<T, Task> _execute;
        /// <summary>
        /// Takes the parameter as an object, so ExecuteAsync passes its T through as an object;
        /// without a predicate every call runs.
        /// </summary>
        private readonly Func<object, bool> _canExecute;
        private readonly Action<Exception> _onException;
        private readonly bool _continueOnCapturedContext;

        #endregion

        #region Constructors

        public AsyncCommand(string name, Func<T, Task> execute, Func<object, bool> canExecute = null, Action<Exception> onException = null, bool continueOnCapturedContext = false)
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

        /// <summary>
        /// A parameter that is not a T runs the command with default(T).
        /// </summary>
        public void Execute(object parameter)
        {
            // For an int T, a string "5" as the parameter runs the task with 0.
            ExecuteAsync(parameter is T value ? value : default).SafeFireAndForget(_continueOnCapturedContext);
        }

        public Task ExecuteAsync()
        {
            // Passes default(T), null for a reference T, and that value still goes through
            // CanExecute.
            return ExecuteAsync(default);
        }

        public async Task ExecuteAsync(T parameter)
        {
            if (!CanExecute(parameter))
                return;

            try
            {
                // _continueOnCapturedContext decides whether the code after the await, the catch
                // included, resumes on the caller's context.
                await _execute(parameter).ConfigureAwait(_continueOnCapturedContext);
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, _name);
                // Logging comes first, so the exception is recorded even when no onException
                // handler was given.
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
