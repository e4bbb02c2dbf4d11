using System.Threading.Tasks;
using Xamarin.Forms;
using Pelvilix.Data.Models;
using Pelvilix.Enums;

namespace Pelvilix.MVVM.ViewModels
{
    /// <summary>
    /// Variant shown as an in-page frame rather than a modal page: it hides itself by raising
    /// ClosePopupCommand on the commands bus instead of popping navigation.
    /// </summary>
    public class BasePopupViewViewModel<TModel, TCustomCommand> : BasePopupViewModel<TModel, TCustomCommand> where TModel : PopupInfo
    {
        public BasePopupViewViewModel(TModel model) : base(model)
        {
            IsFrameVisible = true;
            // Assigns 24 through Thickness's implicit conversion from double, giving a uniform
            // padding of 24 on all four sides.
            FramePadding = 24;
        }

        public BasePopupViewViewModel() : this(default)
        {
        }

        /// <summary>
        /// Runs synchronously and returns a completed task; the hide request is raised before the
        /// callback, matching the order used by the modal base class.
        /// </summary>
        protected override Task OnCloseCommand()
        {
            _commandsBus.RaiseCommand(enCommand.ClosePopupCommand);
            Model?.CancelAction?.Invoke(SelectedValue);
            return Task.CompletedTask;
        }

        protected override Task OnOkCommand()
        {
            _commandsBus.RaiseCommand(enCommand.ClosePopupCommand);
            Model?.OkAction?.Invoke(SelectedValue);
            return Task.CompletedTask;
        }

        protected override Task OnCancelCommand()
        {
            _commandsBus.RaiseCommand(enCommand.ClosePopupCommand);
            Model?.CancelAction?.Invoke(SelectedValue);
            return Task.CompletedTask;
        }
    }
}
