using Pelvilix.Data.Models;

namespace VelvaVan.Core.Models.App.SnackBars
{
    /// <summary>
    /// Snack bar that shows the progress of a download and can cancel it.
    /// </summary>
    public interface IDownloadSnackbarElement : ISnackBarElement
    {
    }
}
