using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// Rating section used in JALLALIA EJ forms
    /// </summary>
    public partial class RatingView : ScrollView
    {

        /// <summary>
        /// Default constructor
        /// </summary>
        public RatingView()
        {
            // Builds the drop-down and its view-model bindings from the XAML.
            InitializeComponent();
        }
    }
}
