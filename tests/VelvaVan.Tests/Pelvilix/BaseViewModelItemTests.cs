/*
 * Pages a view model through its remaining-items command. PagedViewModel acts as a server holding
 * two portions: it adds the portion index to Items for indexes 0 and 1 and adds nothing after. The
 * test runs the command four times and checks that paging stopped, with RemainingItemsThreshold at
 * -1, once a portion added nothing; it then resets the portion index and checks that the next run
 * starts again at portion 0 with the threshold positive again.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Pelvilix.Enums;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services.Contracts;
using Xunit;

namespace VelvaVan.Tests.Pelvilix
{
    public class BaseViewModelItemTests
    {
        private class PagedViewModel : BaseViewModelItem<object, IView, enCommand>
        {
            public PagedViewModel() : base(null) { }

            public List<int> Items { get; } = new List<int>();

            public int PortionsOnServer { get; set; } = 2;

            public void Reset() => ResetPortionIndex();

            protected override Task OnRemainingItemsThresholdReachedCommandProtected(int portionIndex)
            {
                if (portionIndex < PortionsOnServer)
                    Items.Add(portionIndex);
                return Task.CompletedTask;
            }

            protected override int GetCurrentItemsCount() => Items.Count;
        }

        [Fact]
        public async Task PagingMovesOnWhileItemsComeAndStopsAtAnEmptyPortionUntilReset()
        {
            var viewModel = new PagedViewModel();

            for (int i = 0; i < 4; i++)
                await viewModel.RemainingItemsThresholdReachedCommand.ExecuteAsync();

            Assert.Equal(new[] { 0, 1 }, viewModel.Items);
            Assert.Equal(-1, viewModel.RemainingItemsThreshold);

            viewModel.Reset();
            await viewModel.RemainingItemsThresholdReachedCommand.ExecuteAsync();

            Assert.Equal(new[] { 0, 1, 0 }, viewModel.Items);
            Assert.True(viewModel.RemainingItemsThreshold > 0);
        }
    }
}
