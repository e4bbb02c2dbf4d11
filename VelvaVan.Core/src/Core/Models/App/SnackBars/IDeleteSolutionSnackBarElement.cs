/*
 * Extends ISnackBarElement with one parameterless Undo method that callers can invoke.
 */
using Pelvilix.Data.Models;

namespace VelvaVan.Core.Models.App.SnackBars
{
    public interface IDeleteSolutionSnackBarElement:ISnackBarElement
    {
        void Undo();
    }
}
