/*
 * Builds the app's tab shell and fits its tabs to the current user from the user service. Once the
 * XAML is loaded, a user whose IsJALLALIA is set gets the add-systems icon and title on the search
 * tab, while any other user gets the generic ones and loses the home tab. The command bus repeats
 * this work later: a culture change retitles the search tab, and retrieved user configuration runs
 * the whole adjustment again. Pressing back raises a toast command with translated press-again
 * text.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.Converters;
using VelvaVan.UI.ViewModels;
using Pelvilix.Enums;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Pelvilix.MVVM.Views.Pages;
using IDependencyService = Pelvilix.Services.DependencyService;
using System.Collections.Generic;
using Xamarin.Forms;
namespace VelvaVan.UI
{
    public partial class AppShell : BaseShell<enCustomCommand>
    {
        /// <summary>
        /// Resolved once here, but each use reads CurrentUser afresh, so later handlers see
        /// whichever user the service holds at that moment.
        /// </summary>
        readonly IUserService _userService;

        public AppShell() : base(false)
        {
            InitializeComponent();
            _userService = IDependencyService.Instance.Get<IUserService>();

            User? user = _userService.CurrentUser;
            // With no user yet, the tabs stay as the XAML declares them until
            // UserConfigurationRetrieved arrives on the command bus.
            if (user is null)
                return;

            // Has to follow InitializeComponent, because it changes tab controls that the XAML
            // creates.
            FillUIByWorkflowRegion(user);
        }

        void FillUIByWorkflowRegion(User user)
        {
            // Icon and title (see UpdateTranslations) both hang on the same IsJALLALIA flag, so
            // they stay in step.
            ctrTabSearch.Icon = user.IsJALLALIA ? "addFSSystems" : "search_for_solution_active";

            // Fetches the user from the service again rather than using the parameter.
            UpdateTranslations();

            // Non-JALLALIA users get no home tab, which leaves search and asset management as the only
            // tabs.
            if (!user.IsJALLALIA)
                ctrTabBar.Items.Remove(ctrTabHome);
        }

        /// <summary>
        /// The base handler runs first, and only two commands get extra handling here.
        /// </summary>
        protected override void CommandsBusCommandExecutedProtected(Pelvilix.Enums.enCommand command, enCustomCommand customCommand, object? param)
        {
            base.CommandsBusCommandExecutedProtected(command, customCommand, param);

            if (command == enCommand.CultureInfoChanged)
                UpdateTranslations();
            else if (command == enCommand.UserConfigurationRetrieved)
                FillUIByWorkflowRegion(_userService.CurrentUser);
        }

        protected override void OnBackButtonPressedProtected()
        {
            // The null-forgiving operator assumes the translation service returns text for this
            // key.
            string pressAgainLabel = IDependencyService.Instance.Get<ITranslateExtensionService>().Translate("PressagainLabel")!;
            IDependencyService.Instance.Get<ICommandsBus>().RaiseCommand(enCommand.ShowToast,
                                                                             pressAgainLabel);
        }

        void UpdateTranslations()
        {
            User? user = _userService.CurrentUser;
            if (user is null)
                return;

            // Runs at start-up and on every culture change, so the title follows the current
            // language.
            ctrTabSearch.Title = IDependencyService.Instance.Get<ITranslateExtensionService>().Translate(user.IsJALLALIA ?
                                                                                                                                                                   "csAddFSSystems" : "AddLabel");
        }
    }
}
