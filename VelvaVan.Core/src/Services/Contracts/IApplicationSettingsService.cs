/*
 * Extends the shared settings contract with app values: user settings kept during EULA, the
 * grid-view flag, IsJALLALIA, environment name and customer ID.
 */
using VelvaVan.Standard.Models.App.Entities;
using Pelvilix.Services.Contracts;

namespace VelvaVan.Services.Contracts
{
    public interface IApplicationSettingsService : ISettingsService
    {
        UserSettings UserSettingsDuringEULA { get; set; }
        bool SearchResultGridView { get; set; }
        bool IsJALLALIA { get; set; }
        string EnvironmentName { get; set; }
        string CustomerID { get; set; }              
    }
}
