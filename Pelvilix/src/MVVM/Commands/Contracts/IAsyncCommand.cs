using System.Threading.Tasks;
using System.Windows.Input;

namespace Pelvilix.MVVM.Commands.Contracts
{
    /// <summary>
    /// Non-generic command interface which supports calling the <see cref="ICommand.Execute"/> method as an awaitable <see cref="Task"/>.
    /// </summary>
    public interface IAsyncCommand : ICommand
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        Task ExecuteAsync();

        /// <summary>
        /// Runs the command as a button does, with no parameter.
        /// </summary>
        void Execute() => Execute(null);
    }
}
