/*
 * Shows the no-result message and one action button, chosen by the current user's IsJALLALIA flag.
 * The constructor resolves services from the Pelvilix DependencyService, creates two commands,
 * then calls FillLabels, which sets the texts and wires one command to both the bindable Command
 * property and btnAction. Later changes to IsDirectSearch replace only the description text. The
 * texts come from translation keys through the translate service.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Enums;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.AttachedProperties;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.MVVM.Views.Animations;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.UI.Views
{
    public partial class NoResultView : StackLayout
    {
        private readonly ITranslateExtensionService _translateExtensionService;
        private readonly IEssentialsService _essentialsService;
        private readonly IUserService _userService;

        private readonly ICommandsBus<enCustomCommand> _commandsBus;

        /// <summary>
        /// Both commands are created once in the constructor; FillLabels picks which one is
        /// exposed.
        /// </summary>
        private readonly IAsyncCommand _commandSendEmail;
        private readonly ICommand _commandStartCreationOfEJRequest;

        /// <summary>
        /// Two-way binding; every change runs IsDirectSearchPropertyChanged, which overwrites the
        /// description set by FillLabels.
        /// </summary>
        public static readonly BindableProperty IsDirectSearchProperty = BindableProperty.Create(nameof(IsDirectSearch), typeof(bool), typeof(NoResultView), propertyChanged: IsDirectSearchPropertyChanged, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Assigned by FillLabels so a host binding to this view gets the same action as btnAction.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(NoResultView), null, BindingMode.TwoWay);

        public bool IsDirectSearch
        {
            get { return (bool)GetValue(IsDirectSearchProperty); }
            set { SetValue(IsDirectSearchProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public NoResultView()
        {
            // Must run before FillLabels, which writes to the named controls descriptionLabel,
            // pleasecontactoremailLabel and btnAction.
            InitializeComponent();

            _essentialsService = DependencyService.Instance.Get<IEssentialsService>();
            _userService = DependencyService.Instance.Get<IUserService>();
            _commandsBus = DependencyService.Instance.Get<ICommandsBus<enCustomCommand>>();
            _translateExtensionService = DependencyService.Instance.Get<ITranslateExtensionService>();
            // The async command awaits the email call rather than firing and forgetting it.
            _commandSendEmail = new AsyncCommand(nameof(_commandSendEmail), () => OnCommandSendEmail());
            _commandStartCreationOfEJRequest = new DelegateCommand(nameof(_commandStartCreationOfEJRequest), () => OnCommandStartCreationOfEJRequest());

            FillLabels();
        }

        private async Task OnCommandSendEmail()
        {
            await _essentialsService.SendEmail("de.kundenservice@company.example");
        }

        private void OnCommandStartCreationOfEJRequest()
        {
            // Navigation is left to whatever handles NavigateToCreateCase on the commands bus;
            // this view only raises it.
            _commandsBus.RaiseCommand(enCustomCommand.NavigateToCreateCase);
        }

        private static void IsDirectSearchPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The cast holds because the property is registered with NoResultView as its owner
            // type.
            NoResultView noResultPage = (NoResultView)bindable;

            noResultPage.OnIsDirectSearchPropertyChanged((bool)newValue);
        }

        private void OnIsDirectSearchPropertyChanged(bool newValue)
        {
            // True selects the direct-search text, false the general not-found text.
            descriptionLabel.Text = _translateExtensionService.Translate(newValue ? $"NoDirectSearchResultInfoLabel" : "fs_cs.not_found_page.not_found");
        }

        private void FillLabels()
        {
            if (_userService.CurrentUser.IsJALLALIA == false)
            {
                Command = _commandSendEmail;
                descriptionLabel.Text = _translateExtensionService.Translate("fs_s.not_found_page.contact_text");
                pleasecontactoremailLabel.Text = _translateExtensionService.Translate("fs_s.not_found_page.send_email_text");
                btnAction.Text = _translateExtensionService.Translate("fs_s.not_found_page.send_email");

                // The doubled braces in the interpolated string become quantifiers, so the pattern
                // is four, three, two and two digits separated by single spaces, e.g. "1234 567 89
                // 01" matches.
                Regex regex = new Regex($@"\d{{4}} \d{{3}} \d{{2}} \d{{2}}", RegexOptions.Compiled | RegexOptions.IgnoreCase);

                MatchCollection matches = regex.Matches(descriptionLabel.Text);

                // Only the first match is dialed; with no match the label gets no command.
                if (matches.Count > 0)
                {
                    descriptionLabel.Command = new DelegateCommand("OpenPhoneDialer", () =>
                    {
                        _essentialsService.OpenPhoneDialer(matches[0].Value.ToString());
                    });
                }

                btnAction.Command = _commandSendEmail;
            }
            else
            {
                descriptionLabel.Text = _translateExtensionService.Translate("fs_s.not_found_page.description");
                btnAction.Text = _translateExtensionService.Translate("fs_s.not_found_page.ej_button");

                Command = _commandStartCreationOfEJRequest;

                btnAction.Command = _commandStartCreationOfEJRequest;

                // Widths are fractions of the screen width, 0.86 for the button and 0.72 for the
                // label, and are set only in this branch.
                SizeAttachedProperty.SetWidthPersentOfScreen(btnAction, 0.86);
                SizeAttachedProperty.SetWidthPersentOfScreen(descriptionLabel, 0.72);
            }
        }
    }
}
