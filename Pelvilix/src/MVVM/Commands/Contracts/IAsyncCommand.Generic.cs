using System.Threading.Tasks;
using System.Windows.Input;

namespace Pelvilix.MVVM.Commands.Contracts
{
    /// <summary>
    /// Generic command interface which supports calling the <see cref="ICommand.Execute"/> method as an awaitable <see cref="Task"/>.
    /// </summary>
    public interface IAsyncCommand<T> : IAsyncCommand
    {
        /// <summary>
        /// Executes the command with the given parameter.
        /// </summary>
        /// <param name="parameter">The data parameter.</param>
        Task ExecuteAsync(T parameter);
    }
}
