using Pelvilix.Data.Models;

namespace VelvaVan.Core.Models.App.PopupsInfo
{
    /// <summary>
    /// Popup info whose model is a string array, passed straight to the base.
    /// </summary>
    public class ListedPopupInfo : PopupInfo<string[]>
    {
        public ListedPopupInfo(string[] model) : base(model)
        {
        }
    }
}
