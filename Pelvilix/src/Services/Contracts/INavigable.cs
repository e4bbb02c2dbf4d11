/*
 * Lets a type run async work when navigated to, taking an object argument and an optional view
 * that defaults to null.
 */
namespace Pelvilix.Services.Contracts
{
    using System.Threading.Tasks;

    public interface INavigable
    {
        Task OnNavigatedTo(object p, object view = null);
    }
}
