/*
 * Widens the inherited settings contract with four readable and writable members, among them a
 * UserSettings object and an environment name string.
 */
namespace VelvaVan.Services.Contracts
{
    public interface ISettingsService : Pelvilix.Services.Contracts.ISettingsService
    {
        VelvaVan.Standard.Models.App.Entities.UserSettings UserSettingsDuringEULA { get; set; }

        bool SearchResultGridView { get; set; }

        bool IsJALLALIA { get; set; }

        string EnvironmentName { get; set; }
    }
}
