/*
 * Switches a page between a comments tab, handled by the inherited comments logic, and a documents
 * tab, handled by the owned DocumentsViewViewModel. Navigation receives the service info plus a
 * flag; a true flag opens the documents tab. Only the opened tab is loaded, and the
 * _isCommentsLoaded and _isDocumentsLoaded flags make a later switch load the other tab just once.
 * Bottom-sheet menu picks are routed back into the documents view model's delete and download
 * commands.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;

namespace VelvaVan.UI.ViewModels
{
    public class DocumentsCommentsPageViewModel : CommentsViewViewModel
    {

        /// <summary>
        /// Each flag is set once its tab's data has loaded. Both stay false if navigation returned
        /// early, so selecting a tab later tries the load again.
        /// </summary>
        private bool _isCommentsLoaded;
        private bool _isDocumentsLoaded;
        public bool IsShowGrid
        {
            get { return _IsShowGrid; }
            set { SetProperty(ref _IsShowGrid, value); }
        }

        private bool _IsShowGrid;

        public bool IsCommentsSelected
        {
            get { return _IsCommentsSelected; }
            // The comments tab uses the default keyboard mode and the documents tab uses
            // AlwaysAdjustResize. IsCommentsAreDisabled is re-raised because it depends on this
            // value.
            set {
                if (value)
                {
                    _keyboardService.SetKeyboardInputType(enKeyboardInputType.Default);
                }
                else
                {
                    _keyboardService.SetKeyboardInputType(enKeyboardInputType.AlwaysAdjustResize);
                }
                SetPropertyWith(ref _IsCommentsSelected, value).RaisePropertyChanged(nameof(IsCommentsAreDisabled));
            }
        }

        private bool _IsCommentsSelected;

        public bool IsDocumentsCanBeSent
        {
            get { return _IsDocumentsCanBeSent; }
            set { SetProperty(ref _IsDocumentsCanBeSent, value); }
        }

        private bool _IsDocumentsCanBeSent;

        /// <summary>
        /// True only on the comments tab when sending is not allowed; for example, with sending not
        /// allowed this gives true when comments are selected and false when documents are
        /// selected.
        /// </summary>
        public bool IsCommentsAreDisabled => !IsCommentsAndDocumentsCanBeSent && IsCommentsSelected;

        public DocumentsViewViewModel DocumentsViewVm { get; }

        /// <summary>
        /// Each read of this property builds a new AsyncCommand instance.
        /// </summary>
        public ICommand SelectDocuments =>
            new AsyncCommand("SelectDocuments", OnSelectDocuments);

        public ICommand SelectComments => new AsyncCommand("SelectComments", OnSelectComments);

        public DocumentsCommentsPageViewModel()
        {
            DocumentsViewVm = new DocumentsViewViewModel(this);
        }

        private async Task OnSelectDocuments()
        {
            IsCommentsSelected = false;
            if (!_isDocumentsLoaded)
            {
                await DocumentsViewVm.InitializeDocuments(ProfessionalService.ProfessionalServiceInfo);
                _isDocumentsLoaded = true;
            }
        }

        private async Task OnSelectComments()
        {
            IsCommentsSelected = true;
            if (!_isCommentsLoaded)
            {
                await base.OnNavigatedProtectedWithModel(Model);
                _isCommentsLoaded = true;
            }
        }

        protected override Task OnHideBottomSheetCommandProtected(Tuple<object, object> tuple)
        {
            // The text of Item1 must match an enMenuItemCommand name, or Enum.Parse throws. If
            // Item2 is not a Document, the call does nothing.
            enMenuItemCommand command = (enMenuItemCommand)Enum.Parse(typeof(enMenuItemCommand), tuple.Item1.ToString());
            Document document = tuple.Item2 as Document;
            if (document != null)
            {
                switch (command)
                {
                    case enMenuItemCommand.DeleteDocument:
                        DocumentsViewVm.DeleteDocumentCommand.Execute(document);
                        break;
                    case enMenuItemCommand.OpenDocument:
                        // Returns the download task so the caller waits for it. Delete only opens
                        // a confirmation popup, so its command is not awaited.
                        return DocumentsViewVm.DownloadDocumentCommand.ExecuteAsync(document);
                    default:
                        break;
                }
            }
            return Task.CompletedTask;
        }

        protected override async Task OnNavigatedProtectedWithModel(Tuple<ProfessionalServiceInfo, bool> p)
        {

            IsCommentsSelected = !p.Item2;
            IsShowGrid = true;
            IsCommentsAndDocumentsCanBeSent = p.Item1.IsCommentsAndDocumentsCanBeSent;
            // Needed because IsCommentsAndDocumentsCanBeSent was just changed outside the
            // IsCommentsSelected setter, which is what normally raises this notification.
            RaisePropertyChanged(nameof(IsCommentsAreDisabled));
            ProfessionalServiceInfo professionalServiceInfo = p.Item1;

            if (professionalServiceInfo.ProjectInstance == null && professionalServiceInfo.ProjectIdColumn.HasValue)
            {
                // The project fetched from the cache is stored on the info object itself, so
                // InitializeDocuments later sees the same ProjectInstance.
                professionalServiceInfo.ProjectInstance = await _projectServices.GetProjectWithProfessionalServicesByIDFromCache(professionalServiceInfo.ProjectIdColumn.Value);
            }

            // When a project is present, sending also needs Editing: Editing false with the flag
            // true gives false. Without a project, the flag alone decides.
            IsDocumentsCanBeSent = (professionalServiceInfo.ProjectInstance != null) ? professionalServiceInfo.ProjectInstance.Editing && professionalServiceInfo.IsCommentsAndDocumentsCanBeSent : professionalServiceInfo.IsCommentsAndDocumentsCanBeSent;

            // When the info may not be watched, neither tab is loaded and both loaded flags stay
            // false.
            if (!p.Item1.IsCommentsAndDocumentsCanBeWatch())
            {
                return;
            }

            if (IsCommentsSelected)
            {
                await base.OnNavigatedProtectedWithModel(p);
                _isCommentsLoaded = true;
            }
            else
            {
                await DocumentsViewVm.InitializeDocuments(professionalServiceInfo);
                _isDocumentsLoaded = true;
            }
        }
    }
}
