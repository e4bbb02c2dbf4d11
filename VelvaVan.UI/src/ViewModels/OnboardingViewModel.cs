/*
 * Turns onboarding menu taps into actions. Each MenuItemEnum case does one of three things: it
 * raises a GoToPage command on the command bus, it opens an information popup through the same
 * bus, or it launches a URL taken from the configuration service. The user, settings and
 * configuration services are resolved once in the constructor from the dependency service.
 */
using System.Threading.Tasks;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using IDependencyService = Pelvilix.Services.Contracts.IDependencyService;

namespace VelvaVan.UI.ViewModels
{
    public class OnboardingViewModel : BaseApplicationViewModel
    {
        private readonly IUserService _userService;
        private readonly ISettingsService _settingsService;
        private readonly IConfigurationService _configurationService;

        public OnboardingViewModel()
        {
            NavigateCommand = new AsyncCommand<MenuItem>(OnNavigateCommand);

            _userService = DependencyService.Get<IUserService>();
            _settingsService = DependencyService.Get<ISettingsService>();
            _configurationService = DependencyService.Get<IConfigurationService>();
        }

        public IAsyncCommand<MenuItem> NavigateCommand { get; }

        private async Task OnNavigateCommand(MenuItem item)
        {
            // Menu items that have no case reach default and do nothing.
            switch (item.MenuItemEnum)
            {
                case enMenuItem.Solutions:
                    _commandsBus.RaiseCommand(enCommand.GoToPage, NavigationParam.SolutionsPage);
                    break;               
                case enMenuItem.Info: 
                    await OpenInformationsPopup();
                    break;
                case enMenuItem.Technical: 
                    await OpenTechnicalPopup();
                    break;
                case enMenuItem.Surveys:
                    // The survey and FAQ links open inside ShowIndicatorAndExecute, so the
                    // indicator wraps the URL runner call. The survey item reads the FeedbackUrl
                    // setting.
                    await InprocessIndicatorExtensions.ShowIndicatorAndExecute(async () => _urlRunner.RunUrl(_configurationService.FeedbackUrl));
                    break;
                case enMenuItem.FAQ:
                    await InprocessIndicatorExtensions.ShowIndicatorAndExecute(async () => _urlRunner.RunUrl(_configurationService.FaqUrl));
                    break;
                case enMenuItem.Map:
                    _commandsBus.RaiseCommand(enCommand.GoToPage, NavigationParam.MapPage);
                    break;
                default:
                    break;
            }
        }

        private Task OpenInformationsPopup()
        {
            var messageInfo = new PopupInfoNavigationWithOptions()
            {
                Title = TranslateExtension.Translate(AppResources.home_informations_name),
                InfoType = enInfoPopupType.Information,
            };

            // The popup is reached through GoToPage, with the popup info as the payload and the
            // InfoPopup parameter name as a string key. The method returns an already completed
            // task so the switch can await it like the other cases.
            _commandsBus.RaiseCommand(enCommand.GoToPage, messageInfo, enNavigationParam.InfoPopup.ToString());

            return Task.CompletedTask;
        }

        private Task OpenTechnicalPopup()
        {
            var messageInfo = new PopupInfoNavigationWithOptions()
            {
                Title = "TechnickÃ© dokumenty",
                InfoType = enInfoPopupType.Technical,
            };

            // Takes the same route as the information popup and differs only in its title and the
            // Technical popup type.
            _commandsBus.RaiseCommand(enCommand.GoToPage, messageInfo, enNavigationParam.InfoPopup.ToString());

            return Task.CompletedTask;
        }
    }
}
