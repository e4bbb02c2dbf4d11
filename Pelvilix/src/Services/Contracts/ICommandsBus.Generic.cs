using Pelvilix.Enums;

namespace Pelvilix.Services.Contracts
{
    public delegate void CommandExecutedHandler<TCustomCommand>(enCommand command, TCustomCommand customCommand, object param = null);

    /// <summary>
    /// The commands bus with the app's own command type TCustomCommand.
    /// </summary>
    public interface ICommandsBus<TCustomCommand> : ICommandsBus
    {
        /// <summary>
        /// An enCommand comes with default(TCustomCommand); a custom command comes with
        /// enCommand.CustomCommandRaised.
        /// </summary>
        event CommandExecutedHandler<TCustomCommand> CommandExecuted;

        void RaiseCommand(TCustomCommand customCommand, object param = null);
    }
}
