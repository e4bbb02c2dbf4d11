/*
 * Backs a modal page that describes one typical solution. The entity arrives as Model.Model inside
 * the PopupInfo that SolutionsViewModel sends when a solution is tapped. On navigation the base
 * handler runs first, and then LoadSolutionDetails sets the image and runs RefreshCommand, which
 * fills the titles, labels, document flags and the secondary product list. A LoadingFinished
 * command on the bus triggers the same refresh again. The two download commands share
 * DownloadAndOpenDocument and differ only in the isTypical flag they pass to the solution service.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using Xamarin.CommunityToolkit.ObjectModel;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Models.Exceptions;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Extensions;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;
using IDependencyService = Pelvilix.Services.Contracts.IDependencyService;

namespace VelvaVan.UI.ViewModels
{
    public class SolutionDetailsViewModel : BaseModalPageViewModel<PopupInfo<Typical>>
    {
        private readonly ISolutionService _solutionService;
        /// <summary>
        /// Starts as true, so the secondary products section counts as visible until the first
        /// refresh sets it from the actual list.
        /// </summary>
        private bool _IsSecondaryProductsVisible = true;
        private bool _IsContainsTradeDocument;
        private bool _IsContainsULDocument;
        private double _SecondaryProductsHeight;
        private string _DownloadFilesTranslation;
        private string _SystemULOrTypicalLabel;
        private string _SystemTradeOrApprovalLabel;

        public bool IsSecondaryProductsVisible
        {
            get => _IsSecondaryProductsVisible;
            set => SetProperty(ref _IsSecondaryProductsVisible, value);
        }

        public bool IsContainsTradeDocument
        {
            get => _IsContainsTradeDocument;
            set => SetProperty(ref _IsContainsTradeDocument, value);
        }

        public bool IsContainsULDocument
        {
            get => _IsContainsULDocument;
            set => SetProperty(ref _IsContainsULDocument, value);
        }

        public double SecondaryProductsHeight
        {
            get => _SecondaryProductsHeight;
            set => SetProperty(ref _SecondaryProductsHeight, value);
        }

        public string DownloadFilesTranslation
        {
            get => _DownloadFilesTranslation;
            set => SetProperty(ref _DownloadFilesTranslation, value);
        }

        public string SystemULOrTypicalLabel
        {
            get => _SystemULOrTypicalLabel;
            set => SetProperty(ref _SystemULOrTypicalLabel, value);
        }

        public string SystemTradeOrApprovalLabel
        {
            get => _SystemTradeOrApprovalLabel;
            set => SetProperty(ref _SystemTradeOrApprovalLabel, value);
        }

        public ObservableRangeCollection<ProductViewModel> SecondaryProducts { get; set; } = new();

        public SolutionDetailsViewModel()
        {
            // Configures the base modal layout with no bottom buttons and with the description and
            // subtitle shown, which are the fields RefreshProtectedAsync fills.
            IsVisibleBottomButtons = false;
            IsVisibleDescription = true;
            IsVisibleSubTitle = true;
            SystemULOrTypicalDownloadCommand = new AsyncCommand(nameof(SystemULOrTypicalDownloadCommand), OnSystemULOrTypicalDownloadCommand);
            SystemTradeOrApprovalCommand = new AsyncCommand(nameof(SystemTradeOrApprovalCommand), OnSystemTradeOrApprovalCommand);
            _solutionService = DependencyService.Instance.Get<ISolutionService>();
        }

        public ICommand SystemULOrTypicalDownloadCommand { get; }
        public ICommand SystemTradeOrApprovalCommand { get; }

        /// <summary>
        /// Each handler passes the shared helper a flag: true for the UL-or-typical document and
        /// false for the trade-or-approval document.
        /// </summary>
        private Task OnSystemULOrTypicalDownloadCommand()
            => DownloadAndOpenDocument(isTypical: true);

        private Task OnSystemTradeOrApprovalCommand()
            => DownloadAndOpenDocument(isTypical: false);

        /// <summary>
        /// A false result from the service means the document was not opened, so a translated
        /// warning popup with a try-again line is raised. A StorageException instead raises
        /// IncreaseRotationFrequency first and then a not-enough-space popup. Any other exception
        /// is not caught here.
        /// </summary>
        private async Task DownloadAndOpenDocument(bool isTypical)
        {
            try
            {
                var downloadResult = await _solutionService.DownloadPDFDocumentWithProgressIndicatorAndOpen(Model.Model, isTypical);

                if (!downloadResult)
                {
                    var messageInfo = new MessagePopupInfo
                    {
                        Title = TranslateExtension.Translate("fs_cs.warning_disclaimer.title"),
                        Message = @$"{TranslateExtension.Translate("fs_mobile.technical_issue")}{'\n'}{'\n'}{TranslateExtension.Translate("fs_mobile.try_again")}",
                        OkText = TranslateExtension.Translate("csOK", true)
                    };
                    _commandsBus.RaiseCommand(enCommand.OpenMessagePopup, messageInfo);
                }
            }
            catch (StorageException)
            {
                _commandsBus.RaiseCommand(enCommand.IncreaseRotationFrequency, null);
                var messageInfo = new MessagePopupInfo
                {
                    Title = TranslateExtension.Translate("fs_mobile.not_enough_space"),
                    Message = TranslateExtension.Translate("fs_mobile.free_up_space"),
                    OkText = TranslateExtension.Translate("csOK", true)
                };
                _commandsBus.RaiseCommand(enCommand.OpenMessagePopup, messageInfo);
            }
        }

        private async Task LoadSolutionDetails()
        {
            try
            {
                // The image is chosen from the model's existing documents before the refresh runs.
                // A failure in either step is only logged, so the page keeps whatever values it
                // already had.
                Image = _documentService.GetImageByExistedDocuments(Model.Model, null);

                await RefreshCommand.ExecuteAsync();
            }
            catch (Exception e)
            {
                LogService.Log(e, string.Empty, nameof(LoadSolutionDetails));
            }
        }

        private void CalculateSecondaryProductsListsHeight()
        {
            var count = SecondaryProducts.Count();
            var itemsCountInRow = 2;
            var iteratorRows = count / itemsCountInRow;
            // Rounds the row count up for two items per row. With 5 products, 5 / 2 = 2, and since
            // 2 * 2 is not 5 this becomes 3 rows, so the height is 3 * 88 = 264.
            iteratorRows = itemsCountInRow * iteratorRows == count ? iteratorRows : iteratorRows + 1;
            // Guarantees at least one row whenever the list is not empty.
            iteratorRows = count > 0 && iteratorRows == 0 ? 1 : iteratorRows;
            SecondaryProductsHeight = iteratorRows * 88;
        }

        protected override async Task OnNavigatedProtected(object p)
        {
            await base.OnNavigatedProtected(p);

            await LoadSolutionDetails();
        }

        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            base.CommandExecutedProtected(command, customCommand, param);

            // A finished load re-runs the refresh so the labels and secondary products are rebuilt
            // from the current model.
            if (command == enCommand.LoadingFinished)
            {
                RefreshCommand.Execute();
            }
        }

        protected override Task RefreshProtectedAsync()
        {
            Title = $"{_translateExtensionService.Translate("fs_s.typical")} {_translateExtensionService.Translate("project_page.info.title").FirstCharToUpper()}";
            // Splitting on spaces always yields at least one element, so both ends return a word.
            // Only the first and last words are kept, the last passed through FirstCharToUpper,
            // and a colon is added. For a one-word translation both ends are the same word, so
            // that word appears twice.
            var subTitleParts = _translateExtensionService.Translate("fs_s.typical_system").Split(' ');

            SubTitle = $"{subTitleParts.FirstOrDefault()} {subTitleParts.LastOrDefault().FirstCharToUpper()}{':'}";
            // The translated description is used only for the CS language on a typical that is not
            // JALLALIA; every other case falls back to the name taken from its documents.
            Description = _settingsService.UserLanguage == enLanguage.CS && !Model.Model.IsJALLALIATypical ? Model.Model.GetTranslatedDescription() : Model.Model.GetNameFromDocuments();
            SubDescription = $"{_translateExtensionService.Translate("secondary_products")}{':'}";
            DownloadFilesTranslation = _translateExtensionService.Translate("fs_mobile.download_files");
            // The labels and the document-presence flags for the two download commands are copied
            // straight from the entity.
            SystemULOrTypicalLabel = Model.Model.SystemULOrTypicalTranslation;
            SystemTradeOrApprovalLabel = Model.Model.SystemTradeOrApprovalTranslation;
            IsContainsTradeDocument = Model.Model.IsContainsSystemTradeOrApprovalDocument;
            IsContainsULDocument = Model.Model.IsContainsSystemULOrTypicalDocument;

            // The list is rebuilt on the main thread. It is cleared and then refilled only with
            // products whose role is SecondarySystemPart, each wrapped in a ProductViewModel.
            return _essentialsService.ExecuteInMainThreadAsync(() =>
           {
               SecondaryProducts.Clear();
               SecondaryProducts.AddRange(Model.Model.Products
                                                     .Where(x => x.RoleEnum == enProductRole.SecondarySystemPart)
                                                     .Select(x => new ProductViewModel(x)));

               IsSecondaryProductsVisible = SecondaryProducts.Any();

               // The height is recalculated only for a non-empty list. When there are no secondary
               // products, SecondaryProductsHeight keeps its previous value while the section is
               // hidden.
               if (IsSecondaryProductsVisible)
               {
                   CalculateSecondaryProductsListsHeight();
               }

           });
        }
    }
}
