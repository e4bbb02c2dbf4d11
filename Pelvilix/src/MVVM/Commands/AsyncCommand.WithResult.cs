/*
 * Runs a task that takes a T and yields a TRes. Every entry point ends in ExecuteWithResultAsync,
 * which checks CanExecute, awaits the task, and turns a failure into a log entry and
 * default(TRes). Execute and both ExecuteAsync overloads give the caller no TRes; only
 * ExecuteWithResultAsync does.
 */
using System;
using System.Threading.Tasks;
using Pelvilix.Data.Extensions;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.Services;

namespace Pelvilix.MVVM.Commands
{
    /// <summary>
    /// A command whose task returns a result; when it cannot run or fails, the result is
    /// default(TRes).
    /// </summary>
    public class AsyncCommand<T, TRes> : IAsyncCommand<T, TRes>
    {
        #region Fields

        private readonly string _name;
        private readonly Func<T, Task<TRes>> _execute;
        private readonly Func<object, bool> _canExecute;

        #endregion

        #region Constructors

        public AsyncCommand(string name, Func<T, Task<TRes>> execute, Func<object, bool> canExecute = null)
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
            return _canExecute?.Invoke(parameter) ?? true;
        }

        public void Execute(object parameter)
        {
            // Started without being awaited, so its result is dropped.
            ExecuteAsync(parameter is T value ? value : default).SafeFireAndForget();
        }

        public Task ExecuteAsync()
        {
            return ExecuteWithResultAsync(default);
        }

        /// <summary>
        /// The Task&lt;TRes&gt; is handed back typed as a plain Task, so a caller who wants the
        /// result calls ExecuteWithResultAsync.
        /// </summary>
        public Task ExecuteAsync(T parameter)
        {
            return ExecuteWithResultAsync(parameter);
        }

        public async Task<TRes> ExecuteWithResultAsync(T parameter = default)
        {
            // A false CanExecute returns default(TRes), the same as a failure, so the result alone
            // cannot tell the two apart.
            if (!CanExecute(parameter))
                return default;

            try
            {
                return await _execute(parameter);
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, _name);
                return default;
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
