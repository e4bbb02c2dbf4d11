/*
 * Holds the bindable state for a popup dialog: the frame, title, padding and OK/Cancel button
 * flags and texts, plus three commands that close it. Each command pops the modal page through the
 * navigation service, then calls the model's OkAction or CancelAction with SelectedValue. On
 * navigation, the button texts and title are copied from the model only where they are still
 * empty. Each button's visibility is then worked out from whether its text is empty.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace Pelvilix.MVVM.ViewModels
{
    public class BasePopupViewModel<TModel, TCustomCommand> : BaseViewModelItem<TModel, IView, TCustomCommand>, IBasePopupViewModel where TModel : PopupInfo
    {

        /// <summary>
        /// The constructor sets this to false; the in-page frame subclass sets it back to true.
        /// </summary>
        public bool IsFrameVisible
        {
            get { return _IsFrameVisible; }
            set { SetProperty(ref _IsFrameVisible, value); }
        }
        bool _IsFrameVisible;

        public static string IsFrameVisiblePropertyName => nameof(IsFrameVisible);

        public bool IsVisibleCancelButton
        {
            get { return _IsVisibleCancelButton; }
            set { SetProperty(ref _IsVisibleCancelButton, value); }
        }
        bool _IsVisibleCancelButton;

        public static string IsVisibleCancelButtonPropertyName => nameof(IsVisibleCancelButton);

        public string CancelButtonText
        {
            get { return _CancelButtonText; }
            set { SetProperty(ref _CancelButtonText, value); }
        }
        string _CancelButtonText;

        public static string CancelButtonTextPropertyName => nameof(CancelButtonText);

        public string OkButtonText
        {
            get { return _OkButtonText; }
            set { SetProperty(ref _OkButtonText, value); }
        }
        string _OkButtonText;

        /// <summary>
        /// A plain auto-property with no change notification. It is read only when OkAction or
        /// CancelAction is called, so it can be set right up to the moment a command runs.
        /// </summary>
        public object SelectedValue { get; set; }

        public static string OkButtonTextPropertyName => nameof(OkButtonText);

        public bool IsEnableOkButton
        {
            get { return _IsEnableOkButton; }
            set { SetProperty(ref _IsEnableOkButton, value); }
        }
        bool _IsEnableOkButton;

        public static string IsEnableOkButtonPropertyName => nameof(IsEnableOkButton);

        public bool IsEnableCancelButton
        {
            get { return _IsEnableCancelButton; }
            set { SetProperty(ref _IsEnableCancelButton, value); }
        }
        bool _IsEnableCancelButton;

        public static string IsEnableCancelButtonPropertyName => nameof(IsEnableCancelButton);

        public bool IsVisibleOkButton
        {
            get { return _IsVisibleOkButton; }
            set { SetProperty(ref _IsVisibleOkButton, value); }
        }
        bool _IsVisibleOkButton;

        public static string IsVisibleOkButtonPropertyName => nameof(IsVisibleOkButton);

        public bool IsTitleVisible
        {
            get { return _IsTitleVisible; }
            set { SetProperty(ref _IsTitleVisible, value); }
        }
        bool _IsTitleVisible = true;

        public static string IsTitleVisiblePropertyName => nameof(IsTitleVisible);

        public bool IsNeedPadding
        {
            get { return _IsNeedPadding; }
            set { SetProperty(ref _IsNeedPadding, value); }
        }
        bool _IsNeedPadding;

        public static string IsNeedPaddingPropertyName => nameof(IsNeedPadding);

        public Thickness FramePadding
        {
            get { return _framePadding; }
            set { SetProperty(ref _framePadding, value); }
        }
        Thickness _framePadding;

        public static string FramePaddingPropertyName => nameof(FramePadding);

        public bool IsVisibleBottomButtons
        {
            get { return _IsVisibleBottomButtons; }
            set { SetProperty(ref _IsVisibleBottomButtons, value); }
        }
        bool _IsVisibleBottomButtons = true;

        /// <summary>
        /// These defaults show and enable both buttons. OnNavigatedProtected later replaces both
        /// visibility flags based on the button texts, so setting them here has no lasting effect
        /// after navigation.
        /// </summary>
        public BasePopupViewModel(TModel model) : base(model)
        {
            CloseCommand = new AsyncCommand(nameof(CloseCommand), OnCloseCommand);
            OkCommand = new AsyncCommand(nameof(OkCommand), OnOkCommand);
            CancelCommand = new AsyncCommand(nameof(CancelCommand), OnCancelCommand);
            IsVisibleCancelButton = true;
            IsVisibleOkButton = true;
            IsFrameVisible = false;
            IsEnableOkButton = true;
            IsEnableCancelButton = true;
        }

        /// <summary>
        /// Passes default(TModel) as the model, so Model may be absent. That is why every handler
        /// reads it through null-conditional access.
        /// </summary>
        public BasePopupViewModel() :this(default)
        {
        }

        public ICommand CloseCommand { get; }
        public ICommand OkCommand { get; }
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Closing counts as cancelling: it calls CancelAction, not OkAction. The modal is popped
        /// and awaited before the callback runs, so the callback sees the popup already gone.
        /// </summary>
        protected virtual async Task OnCloseCommand()
        {
            await _navigationService.PopModalAsync();
            Model?.CancelAction?.Invoke(SelectedValue);
        }

        protected virtual async Task OnOkCommand()
        {
            await _navigationService.PopModalAsync();
            Model?.OkAction?.Invoke(SelectedValue);
        }

        protected virtual async Task OnCancelCommand()
        {
            await _navigationService.PopModalAsync();
            Model?.CancelAction?.Invoke(SelectedValue);
        }

        protected override async Task OnNavigatedProtected(object p)
        {
            await base.OnNavigatedProtected(p);

            // Values that were set before navigation win over the model. Example: a subclass sets
            // OkButtonText to "Save" and the model's OkText is "OK"; "Save" stays.
            if(!string.IsNullOrEmpty(Model?.OkText) && string.IsNullOrEmpty(OkButtonText))
            {
                OkButtonText = Model.OkText;
            }
            if (!string.IsNullOrEmpty(Model?.CancelText) && string.IsNullOrEmpty(CancelButtonText))
            {
                CancelButtonText = Model.CancelText;
            }

            // Title comes from the base view model. It is filled from the model only when nothing
            // has set it yet.
            if (!string.IsNullOrEmpty(Model?.Title) && string.IsNullOrEmpty(Title))
            {
                Title = Model.Title;
            }

             
            // This step runs after the texts are resolved, so a button with no text is hidden.
            // Example: CancelText is empty in the model and CancelButtonText was never set, so
            // Cancel is hidden despite the constructor default.
            IsVisibleCancelButton = !string.IsNullOrEmpty(CancelButtonText);
            IsVisibleOkButton = !string.IsNullOrEmpty(OkButtonText);
        }
    }
}
