/*
 * Shows a download-progress snackbar that is driven by a command bus and lets the user cancel the
 * download. The constructor subscribes to the bus. Each SetGlobalProgress command that carries
 * ProgressInfoArgs then redraws the progress bar and label on the main thread. Cancelling shows a
 * translated cancelled text, cancels the injected token source and unsubscribes. Complete only
 * unsubscribes.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.Arguments;
using VelvaVan.Core.Models.App.SnackBars;
using VelvaVan.Standard.Models.App.Enums;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Extensions;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DownloadSnackBarElement : StackLayout, IDownloadSnackbarElement
    {
        private readonly ITranslateExtensionService _translateExtensionService;
        private readonly ICommandsBus<enCustomCommand> _commandsBus;
        private readonly IEssentialsService _essentialService;
        /// <summary>
        /// This source is injected rather than created here, and GetNewInstance passes this same
        /// source on when it fetches a new element.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;
        public double SnackbarTranslationY => 0;
        public bool IsUseTranslationY => false;
        public CancellationToken CancellationToken => _cancellationTokenSource.Token;

        public DownloadSnackBarElement(ITranslateExtensionService translateExtensionService, ICommandsBus<enCustomCommand> commandsBus, IEssentialsService essentialsService, CancellationTokenSource cancellationTokenSource)
        {
            CancelCommand = new DelegateCommand(nameof(CancelCommand), OnCancelCommand);
            _cancellationTokenSource = cancellationTokenSource;

            _translateExtensionService = translateExtensionService;
            _commandsBus = commandsBus;
            _essentialService = essentialsService;
            _commandsBus.CommandExecuted += CommandsBus_CommandExecuted;

            InitializeComponent();
            // The element serves as its own binding context, so bindings resolve against its
            // members, such as CancelCommand.
            BindingContext = this;

        }
        public ICommand CancelCommand { get; }

        public Task Complete()
        {
            UnsubscribeEvents();
            return Task.CompletedTask;
        }
        /// <summary>
        /// Reports that the snackbar never closes by itself.
        /// </summary>
        public bool IsAutoClosed() => false;
        public ISnackBarElement GetNewInstance()
            => DependencyService.Instance.Get<IDownloadSnackbarElement>(enDependencyFetchTarget.NewInstance, _cancellationTokenSource);

        private void UpdateProgress(ProgressInfoArgs downloadProgressArgs)
        {
            // The supplied Title is used when it is non-empty; otherwise the translated
            // downloading text is used.
            var downloadingTranslation = downloadProgressArgs.Title.IsNotNullOrEmpty() ? downloadProgressArgs.Title : _translateExtensionService.Translate("fs_mobile.downloading");
            _essentialService.ExecuteInMainThread(() =>
            {
                // Progress arrives as a percentage and is divided by 100 to fit the bar's 0–1
                // range. For example, Progress 42.7 with index 3 of 10 gives a bar value of 0.427
                // and the label "Title 42% (3/10)".
                try
                {
                    ctrLabelCancel.IsVisible = downloadProgressArgs.IsCancelButtonVisible;
                    ((ProgressBar)FindByName("downloadProgressBar")).Progress = downloadProgressArgs.Progress / 100;
                    ((Xamarin.Forms.Label)FindByName("downloadLabel")).Text =
                                string.Format("{0} {1}% ", downloadingTranslation, Math.Floor(downloadProgressArgs.Progress)) +
                                string.Format("({0}/{1})", downloadProgressArgs.CurrentIndex, downloadProgressArgs.TotalCount);
                }
                catch (Exception e)
                {
                    // Exceptions are logged and not rethrown, so a failed update does not escape
                    // the main-thread callback.
                    LogService.Log(e);
                }
            });
        }

        private void OnCancelCommand(object obj)
        {
            _essentialService.ExecuteInMainThread(() =>
            {
                ctrLabelCancel.Text = _translateExtensionService.Translate("fs_mobile.cancelled");
            });
            // The token is cancelled before unsubscribing, and progress commands that arrive
            // afterwards no longer update this element.
            _cancellationTokenSource.Cancel();
            UnsubscribeEvents();
        }

        private void CommandsBus_CommandExecuted(enCommand command, enCustomCommand customCommand, object param = null)
        {
            // Other commands, and progress commands whose param is not ProgressInfoArgs, are
            // ignored.
            if (command is enCommand.SetGlobalProgress)
            {
                if (param is ProgressInfoArgs progressInfoArgs)
                {
                    UpdateProgress(progressInfoArgs);
                }
            }
        }

        /// <summary>
        /// Both Complete and cancelling call this. Without it, the bus would keep this element
        /// subscribed and keep updating it.
        /// </summary>
        public void UnsubscribeEvents()
        {
            _commandsBus.CommandExecuted -= CommandsBus_CommandExecuted;
        }
    }
}
