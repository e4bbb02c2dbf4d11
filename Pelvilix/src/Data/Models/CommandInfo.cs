using Pelvilix.Enums;

namespace Pelvilix.Data.Models
{
    /// <summary>
    /// A command passed on with the message that tells the user about it.
    /// </summary>
    public class CommandInfo
    {
        public CommandInfo(enCommand command, string message)
        {
            Command = command;
            Message = message;
        }

        public enCommand Command { get; }

        public string Message { get; }
    }
}
