using System.Threading.Tasks;
using System.Windows.Input;

namespace Pelvilix.MVVM.Commands.Contracts
{
    /// <summary>
    /// Generic command interface which supports calling the <see cref="ICommand.Execute"/> method as an awaitable <see cref="Task"/>
    /// and returning a result.
    /// </summary>
    public interface IAsyncCommand<T, TRes> : IAsyncCommand<T>
    {
        /// <summary>
        /// Executes the command with the given parameter and returns a result.
        /// </summary>
        /// <param name="parameter">The data parameter.</param>
        Task<TRes> ExecuteWithResultAsync(T parameter = default);
    }
}
