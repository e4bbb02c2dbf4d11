/*
 * Checks two rules of the Pelvilix commands: an exception from an AsyncCommand's delegate goes to
 * its onException handler while ExecuteAsync completes without throwing, and both AsyncCommand and
 * DelegateCommand skip their action while their can-execute function gives false.
 */
using System;
using System.Threading.Tasks;
using Pelvilix.MVVM.Commands;
using Xunit;

namespace VelvaVan.Tests.Pelvilix
{
    public class CommandsTests
    {
        [Fact]
        public async Task FailingTaskGoesToOnExceptionInsteadOfTheCaller()
        {
            Exception handled = null;
            var command = new AsyncCommand("Failing", () => throw new InvalidOperationException("boom"), onException: x => handled = x);

            await command.ExecuteAsync();

            Assert.Equal("boom", handled?.Message);
        }

        [Fact]
        public async Task CommandRunsOnlyWhileItCanExecute()
        {
            var isAllowed = false;
            var runs = 0;
            var command = new AsyncCommand<int>("Counted", x => { runs += x; return Task.CompletedTask; }, x => isAllowed);
            var delegateCommand = new DelegateCommand("Counted", () => runs += 10, () => isAllowed);

            await command.ExecuteAsync(1);
            delegateCommand.Execute(null);
            isAllowed = true;
            await command.ExecuteAsync(1);
            delegateCommand.Execute(null);

            // Only the second pair runs: 1 from the async command plus 10 from the delegate
            // command.
            Assert.Equal(11, runs);
        }
    }
}
