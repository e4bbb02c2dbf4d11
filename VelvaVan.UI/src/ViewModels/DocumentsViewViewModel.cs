/*
 * Loads, uploads, downloads and deletes the documents of one professional service.
 * InitializeDocuments must run first: it stores the service info, works out IsDocumentsCanBeSent,
 * fetches the list from the professional service and recomputes _documentsSize. After a successful
 * upload, AddDocument reuses it to reload the list rather than appending locally. Each server call
 * is wrapped in ShowSpinnerView, with HideSpinnerView in finally, and failures raise
 * ShowErrorPopupWithReload on the commands bus. An optional parent page model receives
 * bottom-sheet open requests and in turn drives DeleteDocumentCommand and DownloadDocumentCommand
 * from its menu.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Core.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService;
using VelvaVan.UI.Converters;
using VelvaVan.UI.Views;
using System;
using System.Collections.Generic;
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
    public class DocumentsViewViewModel : BaseApplicationViewModel<ProfessionalServiceInfo, IDocumentsView>
    {
        private readonly double _maxListHeight;
        /// <summary>
        /// Null when the view model is created without a parent page;
        /// OnOpenBottomSheetCommandProtected then has no parent to forward to.
        /// </summary>
        private readonly DocumentsCommentsPageViewModel _parentVM;

        public DocumentsViewViewModel(DocumentsCommentsPageViewModel parentVM = null)
        {
            _parentVM = parentVM;
            
            CloseCommand = new DelegateCommand("CloseCommand", () => {
                IsVisible = false;
            });

            AddDocumentCommand = new AsyncCommand("AddDocumentCommand", AddDocument,
            (x) => !_isLoaded);
            DownloadDocumentCommand = new AsyncCommand<Document>("DownloadDocumentCommand", async (x) => { await DownloadDocument(x); });
            DeleteDocumentCommand = new DelegateCommand<Document>("DeleteDocumentCommand", (x) => {
                DeleteDocument(x);
            });

            // Cap for ListHeight, read once from the main display height.
            _maxListHeight = _essentialsService.DeviceDisplay.MainDisplayInfo.Height;
            _Documents = new List<Document>();
            _documentsSize = 0;
        }

        public ProfessionalServiceInfo ProfessionalServiceInfo
        {
            get { return _ProfessionalServiceInfo; }
            set { SetProperty(ref _ProfessionalServiceInfo, value); }
        }
        private ProfessionalServiceInfo _ProfessionalServiceInfo;

        public List<Document> Documents
        {
            get { return _Documents; }
            set { SetProperty(ref _Documents, value); }
        }
        private List<Document> _Documents;

        private bool _isLoaded = false;
        /// <summary>
        /// Total of the BytesLength of each document's first version. InitializeDocuments
        /// recomputes it, a delete reduces it, and every add passes it to the upload flow.
        /// </summary>
        private int _documentsSize;

        public double ListHeight
        {
            get
            {
                // For example, an item height of 50 and 5 documents give 250, which is returned
                // unless it exceeds the display height.
                double newHeight = (CommonConstants.DocumentListItemHeight * Documents.Count);
                if(newHeight > _maxListHeight)
                {
                    return _maxListHeight;
                }
                return newHeight;
            }

        }


        public bool IsDocumentsCanBeSent
        {
            get { return _IsDocumentsCanBeSent; }
            set { SetProperty(ref _IsDocumentsCanBeSent, value); }
        }

        private bool _IsDocumentsCanBeSent;

        public ICommand CloseCommand { get; }

        public AsyncCommand AddDocumentCommand { get; }

        public AsyncCommand<Document> DownloadDocumentCommand { get; }

        public DelegateCommand<Document> DeleteDocumentCommand { get; }


        protected override Task OnOpenBottomSheetCommandProtected(object p)
        {
            // Bottom-sheet requests go to the parent page, whose menu handler calls back into this
            // view model's commands.
            return _parentVM?.OpenBottomSheetCommand.ExecuteAsync(p);
        }

        public async Task InitializeDocuments(ProfessionalServiceInfo p)
        {
            // Assigned to the field directly, bypassing the property setter for
            // ProfessionalServiceInfo.
            _ProfessionalServiceInfo = p;
            // A null p leaves documents unsendable.
            IsDocumentsCanBeSent = _ProfessionalServiceInfo != null && ((_ProfessionalServiceInfo.ProjectInstance != null) ? _ProfessionalServiceInfo.ProjectInstance.Editing && _ProfessionalServiceInfo.IsCommentsAndDocumentsCanBeSent : _ProfessionalServiceInfo.IsCommentsAndDocumentsCanBeSent);

            // The permission check runs before this return, so IsDocumentsCanBeSent is updated
            // even when the list itself is not loaded.
            if (p == null || !p.IsCommentsAndDocumentsCanBeWatch())
            {
                return;
            }
            _commandsBus.RaiseCommand(enCommand.ShowSpinnerView);
            try
            {
                Response<IEnumerable<Document>> documentsResponse =
                    await _professionalService.GetDocuments(p.ID);

                // An unsuccessful response keeps the previous list and size; only the log and the
                // error popup happen, and finally still hides the spinner.
                if (!documentsResponse.IsSuccess)
                {
                    LogService.Log(
                        $"Failed to get documents for project {p.ID}.", "InitializeDocuments");
                    _commandsBus.RaiseCommand(enCommand.ShowErrorPopupWithReload);
                    return;
                }
               
                
                // Because the list is cleared first, a null Model leaves an empty list, while a
                // non-null Model replaces the list through the setter.
                _Documents.Clear();
                if (documentsResponse.Model != null) //If no documents we will get null here
                {
                    Documents = new List<Document>(documentsResponse.Model);
                }
                // Documents with no versions count as 0; for example, first versions of 100 and
                // 250 bytes plus one document without versions give 350.
                _documentsSize = Documents.Sum(x => x.Versions?.FirstOrDefault()?.BytesLength ?? 0);
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", "InitializeDocuments");
                _commandsBus.RaiseCommand(enCommand.ShowErrorPopupWithReload, ex.Message);
            }
            finally
            {
                _commandsBus.RaiseCommand(enCommand.HideSpinnerView);
            }
        }
        
        private async Task AddDocument()
        {
            try
            {
                _isLoaded = true;
                AddDocumentCommand.RaiseCanExecuteChanged();
                // Reads _ProfessionalServiceInfo.ID, so InitializeDocuments must have stored a
                // non-null info first; otherwise the exception is logged by the catch below.
                var addResult = await _documentService.TakeSelectUploadFileUI(_documentsSize, Documents.Select(x => x.Name), _ProfessionalServiceInfo.ID);

                if (addResult.Item1)
                {
                    IsVisible = true;
                    // Reloads from the server, so the new document and the size total come through
                    // the same path as the initial load.
                    await InitializeDocuments(_ProfessionalServiceInfo);
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", "AddDocument");
            }
            finally
            {
                _isLoaded = false;
                AddDocumentCommand?.RaiseCanExecuteChanged();
            }
        }

        private async Task DownloadDocument(Document document)
        {
            _commandsBus.RaiseCommand(enCommand.ShowSpinnerView);
            try 
            {
                // A false result and an exception both show the reload popup, but only the
                // exception is logged and passes its message.
                if (!await _professionalService.DownloadDocument(document))
                {
                    _commandsBus.RaiseCommand(enCommand.ShowErrorPopupWithReload);
                }
            } 
            catch (Exception ex) 
            {
                LogService.Log(ex, "", "DownloadDocument");
                _commandsBus.RaiseCommand(enCommand.ShowErrorPopupWithReload, ex.Message);

            }
            finally
            {
                _commandsBus.RaiseCommand(enCommand.HideSpinnerView);
            }
            DownloadDocumentCommand?.RaiseCanExecuteChanged();
        }

        private void DeleteDocument(Document document)
        {
            MessagePopupInfo mpi = new MessagePopupInfo()
            {
                Title = _translateExtensionService.Translate("ej.create.mob_remove_document"),
                CancelText = _translateExtensionService.Translate("ej.buttons.mob_cancel"),
                OkText = _translateExtensionService.Translate("ej.buttons.mob_remove"),
                Message = _translateExtensionService.Translate("ej.create.mob_are_you_sure_remove_document"),
                OkAction = async (x) =>
                {
                    _commandsBus.RaiseCommand(enCommand.ShowSpinnerView);
                    try
                    {
                        if (document != null)
                        {
                            var response = await _professionalService.DeleteDocument(document.ID);
                            if (response.IsSuccess)
                            {
                                Documents.Remove(document);
                                // A new list instance is assigned so the setter receives a
                                // different reference from the one Remove just changed.
                                Documents = new List<Document>(Documents);
                                OnPropertyChanged("ListHeight");
                                // The size of the document's latest version comes off the total.
                                _documentsSize -= document.Versions?.FirstOrDefault()?.BytesLength ?? 0;
                            }
                            else
                            {
                                _commandsBus.RaiseCommand(enCommand.ShowErrorPopupWithReload);
                            }
                        }
                        else
                        {
                            LogService.Log("DeleteDocument: document object was null", "DeleteDocument");
                            _commandsBus.RaiseCommand(enCommand.ShowErrorPopupWithReload);
                        }
                    } catch (Exception ex) {
                        LogService.Log(ex, "", "DeleteDocument");
                        _commandsBus.RaiseCommand(enCommand.ShowErrorPopupWithReload, ex.Message);
                    }
                    finally
                    {
                        _commandsBus.RaiseCommand(enCommand.HideSpinnerView);
                    }
                }
            };
            ITextContentPopupView popUp = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, mpi);
            _commandsBus.RaiseCommand(enCommand.ShowPopupCommand, popUp);

            DeleteDocumentCommand?.RaiseCanExecuteChanged();
        }
    }
}
