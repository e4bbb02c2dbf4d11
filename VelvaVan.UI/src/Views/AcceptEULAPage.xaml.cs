/*
 * Xamarin.Forms page with compiled XAML that takes its behaviour from the generic base page, typed
 * by its view model and fixed constructor arguments.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// Страница, содердащая текст ЕЛУА
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcceptEULAPage : BaseApplicationPage<ViewModels.AcceptEULAPageViewModel>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public AcceptEULAPage() : base(false, false, true, false, double.MinValue, true)
        {
            // Builds the controls declared in the paired XAML, so named elements exist only after
            // this call.
            InitializeComponent();
        }
    }
}
