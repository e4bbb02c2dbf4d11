/*
 * Declares one awaitable call that returns a SupportedVersionResponseModel for the
 * application-version check.
 */
using System.Threading.Tasks;
using VelvaVan.Core.Models.Web.Responses.Settings;

namespace VelvaVan.Core.Services.Contracts
{
    public interface IMobileSettingsService
    {
        Task<SupportedVersionResponseModel> CheckSupportedApplicationVersionAsync();
    }
}
