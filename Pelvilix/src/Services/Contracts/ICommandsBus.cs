using Pelvilix.Enums;

namespace Pelvilix.Services.Contracts
{
    public delegate void CommandExecutedOriginalHandler(enCommand command, object param = null);

    /// <summary>
    /// The commands bus without the app's own command type.
    /// </summary>
    public interface ICommandsBus
    {
        /// <summary>
        /// Raised for every command; a command of the app's own enum comes as CustomCommandRaised.
        /// </summary>
        event CommandExecutedOriginalHandler CommandExecutedOriginal;

        void RaiseCommand(enCommand command, object param = null);

        /// <summary>
        /// The command is still delivered; it is only left out of the log.
        /// </summary>
        ICommandsBus AddIgnoredCommandToLog(enCommand command);

        string GetServiceInformation();
    }
}
