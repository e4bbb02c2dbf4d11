/*
 * Backs the search start screen. It offers commands to open direct or guided search, loads the
 * guided-search root options when created, and opens guided search at a tapped option. Tracking
 * and option loading start in the constructor without being awaited, so the view can appear before
 * the options arrive.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.Arguments;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;

namespace VelvaVan.UI.ViewModels
{
    public class SearchViewModel : BaseGuidedSearchViewModel
    {
        public SearchViewModel()
        {
            DirectSearchNavigateCommand = new AsyncCommand(nameof(DirectSearchNavigateCommand), OnDirectSearchNavigateCommand);
            GuidedSearchNavigateCommand = new AsyncCommand(nameof(GuidedSearchNavigateCommand), OnGuidedSearchNavigateCommand);
            // Runs without awaiting, so it has no fixed order relative to FillRootOptions.
            _trackService.TrackGuidedSearch().SafeFireAndForget();

            FillRootOptions().SafeFireAndForget();
        }

        private Task OnDirectSearchNavigateCommand()
        {
            return _navigationService.Navigate("csDirectSearchView", null);
        }

        private Task OnGuidedSearchNavigateCommand()
        {
            return _navigationService.Navigate("csGSView", null);
        }

        public ICommand DirectSearchNavigateCommand { get; }
        public ICommand GuidedSearchNavigateCommand { get; }


        protected override void UpdateTranslationsProtected()
        {
            Title = _translateExtensionService.Translate("fs_cs.dashboard.fire_protection");
            Description = _translateExtensionService.Translate("fs_mobile.search_guidance");
            SubTitle = _translateExtensionService.Translate("fs_mobile.search_start");
        }


        protected override Task OnItemTappedCommand(OptionItemViewModel data)
        {
            // Passes the tapped option together with the root guided-search view model, so the
            // guided view starts at that option.
            return _navigationService.Navigate("csGSView", new GuidedSearchNavigationArgs(data, _rootGuidedSearchViewModel));
        }

        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            base.CommandExecutedProtected(command, customCommand, param);
            // After the base class has handled it, a trackGuidedSearch custom command reloads the
            // root options.
            if (customCommand == enCustomCommand.trackGuidedSearch)
            {
                ResetGuidedSearchRootOptions().SafeFireAndForget();
            }
        }

        protected override Task OnNavigatedProtectedWithModel(GuidedSearchNavigationArgs p)
        {
            // Navigation arguments are not used on this screen.
            return Task.CompletedTask;
        }
    }
}
