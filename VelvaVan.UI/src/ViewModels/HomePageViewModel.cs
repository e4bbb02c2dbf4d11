/*
 * Home-page tile for one area of the app: it fills its subtitle and description from translations,
 * navigates to "csFirstView" when selected, and runs EJCommand when the mandatory-information
 * custom command arrives.
 */
using VelvaVan.Standard.Models.App.Enums;
using System.Threading.Tasks;
using Pelvilix.Enums;

namespace VelvaVan.UI.ViewModels
{
    public class HomePageViewModel : BaseHomePageViewModel
    {
        #region Constructor
        public HomePageViewModel()
        {
        }
        #endregion Constructor

        #region UpdateTranslationsProtected
        protected override void UpdateTranslationsProtected()
        {
            // Base translations run first, so the two assignments below decide SubTitle and
            // Description.
            base.UpdateTranslationsProtected();
            SubTitle = _translateExtensionService.Translate("fs_cs.dashboard.fire_protection", true);
            Description = _translateExtensionService.Translate("fs_cs.dashboard.fire_protection");
        }
        #endregion

        #region OnSelectCommandProtected
        protected override Task OnSelectCommandProtected(object p)
        {

            return _navigationService.Navigate("csFirstView");
        }
        #endregion OnSelectCommandProtected

        #region CommandExecutedProtected
        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            // The base handles every command first; only the mandatory-information custom command
            // adds EJCommand.
            base.CommandExecutedProtected(command, customCommand, param);

            if (customCommand == enCustomCommand.MandatoryInformationCommand)
            {
                EJCommand.Execute();
            }
        }
        #endregion CommandExecutedProtected

    }
}
