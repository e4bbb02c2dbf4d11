/*
 * Code-behind for a comments page that passes scroll and unfocus requests on to its embedded
 * comments control, and releases input focus once a Closed command has been handled.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.MVVM.Extensions;
using Pelvilix.Services;
using System.Threading.Tasks;
namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommentsPage : BaseApplicationPage<CommentsPageViewModel>, ICommentsView
    {
        public CommentsPage()
        {
            InitializeComponent();
            // Only on iOS does the grid get 54 units of bottom padding; other platforms keep the
            // padding set in XAML.
            if (Device.RuntimePlatform == "iOS")
            {
                ctrGrid.Padding = new Thickness(0, 0, 0, 54);
            }
        }

        public Task ScrollToIndex(object index, bool animate = false)
        {
            // The returned task is the child control's own, so awaiting it waits for that scroll.
            return ctrCommentsView.ScrollToIndex(index, animate);
        }

        public void UnFocusInputField()
        {
            (ctrCommentsView as ICommentsView)?.UnFocusInputField();
        }

        /// <summary>
        /// Base handling runs first; for Closed the input field then loses focus, which does
        /// nothing if the child control is not an ICommentsView.
        /// </summary>
        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object parameters = null)
        {
            base.CommandExecutedProtected(command, customCommand, parameters);
            if (command == enCommand.Closed)
            {
                UnFocusInputField();
            }
        }
    }
}
