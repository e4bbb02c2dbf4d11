/*
 * Backs a list of documents the user attaches. AddDocument asks the document service for one more
 * file, passing it the running byte total and the names already present, and appends the result.
 * Deleting first shows a translated confirmation popup, and only the popup's OK action removes the
 * item. _documentsSize is updated on every add and remove. Each change to Documents is followed by
 * a ListHeight notification, because ListHeight is computed from Documents.Count and has no
 * backing field.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.EJ;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Core.Services.Contracts;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.ViewModels
{
    public class DocumentLoaderViewModel : BaseApplicationViewModel
    {
        /// <summary>
        /// Upper bound for ListHeight, read once from the main display height at construction.
        /// </summary>
        private readonly double _maxListHeight;

        public DocumentLoaderViewModel()
        {
            CloseCommand = new DelegateCommand("CloseCommand", () => {
                IsVisible = false;
            });

            // The can-execute test reads _isLoaded, so the command is disabled while an add is in
            // progress and a second tap cannot open a parallel picker.
            AddDocumentCommand = new AsyncCommand("AddDocumentCommand", AddDocument,
            (x) => !_isLoaded);

            DeleteDocumentCommand = new DelegateCommand<LoadedDocument>("DeleteDocumentCommand", (x) => {
                OnDeleteDocument(x);
            });

            Documents = new ObservableCollection<LoadedDocument>();
            _maxListHeight = _essentialsService.DeviceDisplay.MainDisplayInfo.Height;
            _documentsSize = 0;
        }

        private string _IconName;
        public string IconName
        {
            get { return _IconName; }
            set { SetProperty(ref _IconName, value); }
        }

        private bool _isLoaded = false;
        /// <summary>
        /// Sum of the Size of every document in Documents; it is passed to the document service
        /// with each add request.
        /// </summary>
        private long _documentsSize;

        public double ListHeight
        {
            get
            {
                // The height grows with the item count and is capped at the display height; for
                // example, an item height of 50 and 4 items give 200, unless the display is
                // shorter than that.
                double newHeight = (CommonConstants.DocumentListItemHeight * Documents.Count);
                if (newHeight > _maxListHeight)
                {
                    return _maxListHeight;
                }
                return newHeight;
            }

        }

        public ObservableCollection<LoadedDocument> Documents { get; }

        public ICommand CloseCommand { get; }

        public AsyncCommand AddDocumentCommand { get; }

        public ICommand DeleteDocumentCommand { get; }

        /// <summary>
        /// Removes the item without asking; OnDeleteDocument reaches this only through the popup's
        /// OK action. The size is subtracted before the removal so the total keeps matching the
        /// list.
        /// </summary>
        public void DeleteDocument(LoadedDocument loadedDocument)
        {
            _documentsSize -= loadedDocument.Size;
            Documents.Remove(loadedDocument);
            OnPropertyChanged("ListHeight");
        }

        private async Task AddDocument()
        {
            try
            {
                _isLoaded = true;
                // Re-queries the can-execute test now that _isLoaded is true, so bound controls
                // become disabled.
                AddDocumentCommand.RaiseCanExecuteChanged();

                var addResult = await _documentService.TakeSelectUploadFileUI(_documentsSize, Documents.Select(x=>x.DocumentName));

                // Item1 signals a successful pick; on a false result nothing is added, and finally
                // still resets the flag.
                if (addResult.Item1)
                {
                    IsVisible = true;
                    _documentsSize = _documentsSize + addResult.Item2.Size;
                    Documents.Add(addResult.Item2);
                    OnPropertyChanged("ListHeight");
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", "AddDocument");
            }
            finally
            {
                // Runs on success, cancel and exception alike, so the command becomes usable again
                // in every case.
                _isLoaded = false;
                AddDocumentCommand?.RaiseCanExecuteChanged();
            }
        }

        private void OnDeleteDocument(LoadedDocument loadedDocument)
        {
            MessagePopupInfo mpi = new MessagePopupInfo()
            {
                Title = _translateExtensionService.Translate("ej.create.mob_remove_document"),
                CancelText = _translateExtensionService.Translate("ej.buttons.mob_cancel"),
                OkText = _translateExtensionService.Translate("ej.buttons.mob_remove"),
                Message = _translateExtensionService.Translate("ej.create.mob_are_you_sure_remove_document"),
                OkAction = (x) =>
                {
                    DeleteDocument(loadedDocument);
                    return Task.CompletedTask;
                }
            };
            ITextContentPopupView popUp = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance,mpi);
            _commandsBus.RaiseCommand(enCommand.ShowPopupCommand, popUp);
        }
    }
}
