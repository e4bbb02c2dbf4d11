using Pelvilix.MVVM.ViewModels;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// A dialog shown as a page of its own: the popup laid out as a page (close icon, title, the
    /// dialog's content and the bottom buttons).
    /// </summary>
    public abstract class BaseModalPage<T> : BasePopup<T> where T : IBasePopupViewModel
    {
        #region Constructors

        protected BaseModalPage()
        {
            PopUpType = enPopUpType.Page;
        }

        #endregion
    }
}
