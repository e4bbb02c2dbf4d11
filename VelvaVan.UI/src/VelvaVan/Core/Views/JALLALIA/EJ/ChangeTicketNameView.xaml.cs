using Xamarin.Forms;

namespace VelvaVan.Core.Views.JALLALIA.EJ
{
    /// <summary>
    /// The header's panel to rename the ticket; its view model is ChangeTicketNameViewModel.
    /// </summary>
    public partial class ChangeTicketNameView : Frame
    {
        public ChangeTicketNameView()
        {
            InitializeComponent();
        }
    }
}
