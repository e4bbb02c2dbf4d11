/*
 * Builds a settings request from an existing UserSettings by copying its ID, SettingsID, Settings
 * and SettingsInfo into a new instance of the derived type.
 */
using VelvaVan.Standard.Models.App.Entities;

namespace VelvaVan.Standard.Models.Web.Requests
{
    public class PostUserSettingsRequest : UserSettings
    {
        public PostUserSettingsRequest(UserSettings userSettings) {
            this.ID = userSettings.ID;
            this.SettingsID = userSettings.SettingsID;
            this.Settings = userSettings.Settings;
            this.SettingsInfo = userSettings.SettingsInfo;
        }


    }
}
