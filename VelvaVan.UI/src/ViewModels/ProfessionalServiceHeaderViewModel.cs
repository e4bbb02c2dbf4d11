/*
 * Drives the header bar of a professional-service ticket, which owns a ticket-name editor and a
 * document loader as child view models. The constructor creates both children before building the
 * commands that show them, and TicketName and IconName forward to those children instead of
 * keeping their own copies. The ticket-name editor opens only while IsShowDocument is true, and
 * CollapseSubControls hides both panels.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;

namespace VelvaVan.UI.ViewModels
{
    public class ProfessionalServiceHeaderViewModel : BaseApplicationViewModel
    {
        /// <summary>
        /// The children are created here and exposed read-only, so the header keeps the same pair
        /// of child view models for its whole lifetime.
        /// </summary>
        public ProfessionalServiceHeaderViewModel()
        {
            DocumentLoaderViewModel = new DocumentLoaderViewModel();
            ChangeTicketNameViewModel = new ChangeTicketNameViewModel();

            ChangeTicketNameCommand = new DelegateCommand(nameof(ChangeTicketNameCommand), ChangeTicketName);
            LoadDocumentsCommand = new AsyncCommand(nameof(LoadDocumentsCommand), LoadDocuments);
        }

        /// <summary>
        /// Stores nothing locally; reads and writes go straight to the ticket-name child, so both
        /// always see the same name.
        /// </summary>
        public string TicketName
        {
            get => ChangeTicketNameViewModel.CurrentTicketName;
            set => ChangeTicketNameViewModel.CurrentTicketName = value;
        }

        public DocumentLoaderViewModel DocumentLoaderViewModel { get; }

        public ChangeTicketNameViewModel ChangeTicketNameViewModel { get; }

        public ICommand ChangeTicketNameCommand { get; }

        public ICommand LoadDocumentsCommand { get; }

        private bool _IsShowDocument;

        public bool IsShowDocument
        {
            get => _IsShowDocument;
            set => SetProperty(ref _IsShowDocument, value);
        }

        private string _IconName;

        public string IconName
        {
            get => _IconName;
            // After the value is stored, the callback copies the icon to both child view models so
            // all three show the same one.
            set => SetProperty(ref _IconName, value, nameof(IconName), () =>
            {
                SetIconName(value);
            });
        }

        public void CollapseSubControls()
        {
            ChangeTicketNameViewModel.IsVisible = false;
            ((BaseViewModel)DocumentLoaderViewModel).IsVisible = false;
        }

        /// <summary>
        /// Does nothing while IsShowDocument is false, so the command cannot open the name editor
        /// in that state.
        /// </summary>
        private void ChangeTicketName()
        {
            if (IsShowDocument)
            {
                ChangeTicketNameViewModel.IsVisible = true;
            }
        }

        private async Task LoadDocuments()
        {
            // With no documents, the command goes straight to adding one instead of opening an
            // empty list.
            if (!DocumentLoaderViewModel.Documents.Any())
            {
                await DocumentLoaderViewModel.AddDocumentCommand.ExecuteAsync();
            }
            else
            {
                ((BaseViewModel)DocumentLoaderViewModel).IsVisible = true;
            }
        }

        private void SetIconName(string iconName)
        {
            ChangeTicketNameViewModel.IconName = iconName;
            DocumentLoaderViewModel.IconName = iconName;
        }
    }
}
