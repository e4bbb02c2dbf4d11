/*
 * Hosts a comments control and forwards scrolling and input unfocusing to it, so callers can drive
 * it through ICommentsView; the hide-keyboard command also unfocuses the input field.
 */
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelvaVan.UI.ViewModels;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.Enums;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.MVVM.Commands;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentsCommentsPage : ICommentsView
    {
        public DocumentsCommentsPage()
        {
            InitializeComponent();
        }

        public Task ScrollToIndex(object index, bool animate = false)
         => ctrCommentsView.ScrollToIndex(index, animate);

        /// <summary>
        /// If the control does not implement ICommentsView, the cast yields null and the call does
        /// nothing.
        /// </summary>
        public void UnFocusInputField() => (ctrCommentsView as ICommentsView)?.UnFocusInputField();

        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object parameters = null)
        {
            // Base handling runs first for every command, and only HideKeyboard adds the unfocus.
            base.CommandExecutedProtected(command, customCommand, parameters);
            if (command == enCommand.HideKeyboard)
            {
                UnFocusInputField();
            }
        }
    }
}
