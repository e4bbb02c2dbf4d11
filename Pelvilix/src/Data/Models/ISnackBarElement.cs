using System.Threading;
using System.Threading.Tasks;

namespace Pelvilix.Data.Models
{
    /// <summary>
    /// A custom view shown as a snack bar at the bottom of the page.
    /// </summary>
    public interface ISnackBarElement
    {
        CancellationToken CancellationToken { get; }

        double SnackbarTranslationY { get; }

        bool IsUseTranslationY { get; }

        /// <summary>
        /// Runs when the snack bar closes by itself.
        /// </summary>
        Task Complete();

        /// <summary>
        /// False keeps the snack bar up until something closes it.
        /// </summary>
        bool IsAutoClosed();

        /// <summary>
        /// A fresh view of the same snack bar, which the page shows.
        /// </summary>
        ISnackBarElement GetNewInstance();

        void UnsubscribeEvents();
    }
}
