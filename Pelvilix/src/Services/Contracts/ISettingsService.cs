using System;
using Pelvilix.Enums;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Settings of the signed-in user and the session, kept on the device.
    /// </summary>
    public interface ISettingsService
    {
        Guid UserID { get; set; }

        string UserEmail { get; set; }

        enLanguage UserLanguage { get; set; }

        bool IsLoggedIn { get; set; }

        bool IsTutorialScreenShown { get; set; }

        Guid AppLinksProfServiceID { get; set; }

        DateTime ExpiredIn { get; set; }

        /// <summary>
        /// The signed-in user's access token, sent as the bearer token of web requests.
        /// </summary>
        string AccessToken { get; set; }

        bool IsRefreshTokenNotValid();
    }
}
