namespace Pelvilix.Models
{
    /// <summary>
    /// A view that a page shows over its content as a popup.
    /// </summary>
    public interface IPopupView
    {
        /// <summary>
        /// The view the page puts into its popup layer.
        /// </summary>
        object GetVisualElement();
    }
}
