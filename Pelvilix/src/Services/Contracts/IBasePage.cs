/*
 * Lets a page handle the back button asynchronously, returning a task that callers can await.
 */
namespace Pelvilix.Services.Contracts
{
    using System.Threading.Tasks;
    
    public interface IBasePage
    {
        Task OnBackButtonPressed();
    }
}
