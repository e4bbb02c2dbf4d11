/*
 * Delivers app commands to subscribers. Both RaiseCommand overloads go through Raise, which
 * records the command's name and logs it unless its built-in command is in the ignored set. Raise
 * then invokes CommandExecutedOriginal and after it CommandExecuted, synchronously and in that
 * order. A custom command travels as enCommand.CustomCommandRaised, with the custom value passed
 * alongside.
 */
using System.Collections.Generic;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// Delivers each raised command to every subscriber at once, on the raising thread, and logs
    /// it unless it was added to the ignored commands.
    /// </summary>
    public class CommandsBus<TCustomCommand> : ICommandsBus<TCustomCommand>
    {
        #region Fields

        private readonly HashSet<enCommand> _ignoredCommandsToLog = new HashSet<enCommand>();
        private string _lastCommand;

        #endregion

        #region Events

        public event CommandExecutedHandler<TCustomCommand> CommandExecuted;

        public event CommandExecutedOriginalHandler CommandExecutedOriginal;

        #endregion

        #region Methods

        public void RaiseCommand(enCommand command, object param = null)
        {
            Raise(command, default, param);
        }

        public void RaiseCommand(TCustomCommand customCommand, object param = null)
        {
            // Every custom command is checked against the single CustomCommandRaised value, so
            // adding that value to the ignored set silences the log for all custom commands.
            Raise(enCommand.CustomCommandRaised, customCommand, param);
        }

        public ICommandsBus AddIgnoredCommandToLog(enCommand command)
        {
            lock (_ignoredCommandsToLog)
            {
                _ignoredCommandsToLog.Add(command);
            }

            // Returns the bus so that calls can be chained, for example
            // AddIgnoredCommandToLog(a).AddIgnoredCommandToLog(b).
            return this;
        }

        public string GetServiceInformation()
        {
            return $"Last command:{_lastCommand}, subscribers:{CommandExecuted?.GetInvocationList().Length ?? 0}";
        }

        private void Raise(enCommand command, TCustomCommand customCommand, object param)
        {
            // For example, a custom command Foo is recorded as "CustomCommandRaised:Foo", while a
            // built-in command is recorded by its name alone.
            var commandName = command == enCommand.CustomCommandRaised ? $"{command}:{customCommand}" : command.ToString();
            _lastCommand = commandName;

            bool isIgnored;
            lock (_ignoredCommandsToLog)
            {
                isIgnored = _ignoredCommandsToLog.Contains(command);
            }

            if (!isIgnored)
                LogService.Log($"Command:{commandName}, parameter:{param}", nameof(RaiseCommand));

            // Handlers that take no custom value run first. A multicast delegate invokes its
            // handlers in order, so a handler that throws stops the ones after it.
            CommandExecutedOriginal?.Invoke(command, param);
            CommandExecuted?.Invoke(command, customCommand, param);
        }

        #endregion
    }
}
