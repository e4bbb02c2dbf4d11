/*
 * Contract for a documents view that can scroll to a given item.
 */
using System.Threading.Tasks;

using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views
{
    public interface IDocumentsView : IView
    {
        Task ScrollToIndex(object index);
    }
}
