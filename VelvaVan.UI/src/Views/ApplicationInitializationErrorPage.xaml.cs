/*
 * Xamarin.Forms page bound to ApplicationInitializationErrorPageViewModel through the generic base
 * page; it is built without content padding and its snackbar command does nothing.
 */
using VelvaVan.UI.ViewModels;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    public partial class ApplicationInitializationErrorPage : BaseApplicationPage<ApplicationInitializationErrorPageViewModel>
    {
        #region - Constructors -

        public ApplicationInitializationErrorPage() : base(contentPadding: false)
        {
            InitializeComponent();
        }

        #endregion - Constructors -

        /// <summary>
        /// Returning an already completed task lets callers await the command while no snackbar
        /// appears.
        /// </summary>
        protected override Task ShowSnackBarCommandHandler(object parameters)
        {
            return Task.CompletedTask;
        }
    }
}
