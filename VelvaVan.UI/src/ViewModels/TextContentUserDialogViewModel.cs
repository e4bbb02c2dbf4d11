/*
 * Popup that shows a MessagePopupInfo. It stores the info as Model and copies its message, title
 * visibility and padding flag onto the view model. A null info still becomes the Model, skips the
 * copying and reaches the base.
 */
using Pelvilix.Data.Models;
using System.Threading.Tasks;
using Xamarin.Forms;
using Pelvilix;
using Pelvilix.MVVM.ViewModels;
using VelvaVan.UI.ViewModels.Base;

namespace VelvaVan.UI.ViewModels
{
    public class TextContentUserDialogViewModel : Base.BaseApplicationPopupViewModel<MessagePopupInfo>
    {
        string _Message;
        public string Message
        {
            get { return _Message; }
            set { SetProperty(ref _Message, value); }
        }

        protected override Task OnNavigatedProtectedWithModel(MessagePopupInfo p)
        {
            Model = p;

            if (p != null)
            {
                Message = p.Message;
                IsTitleVisible = p.IsTitleVisible;
                IsNeedPadding = p.IsNeedPadding;

                // Padding of 24 is applied only when requested; otherwise FramePadding keeps its
                // current value.
                if (IsNeedPadding)
                    FramePadding = 24;
            }

            return base.OnNavigatedProtectedWithModel(p);
        }
    }
}
