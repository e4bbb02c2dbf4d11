/*
 * Wraps each setting as a property that reads and writes the device preferences through
 * IEssentialsService on every access, so nothing is cached here and a change is seen by the next
 * read. Guids, the language and the expiry go through string or DateTime conversions with fixed
 * fallbacks, and IsRefreshTokenNotValid compares the stored expiry with the current UTC time.
 */
using System;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// The settings kept in the device's preferences, each under its property's name.
    /// </summary>
    public class SettingsService<TCustomCommand> : ISettingsService
    {
        #region Fields

        /// <summary>
        /// Resolved on first use, so the settings can be created before the device's service is
        /// registered.
        /// </summary>
        protected IEssentialsService _essentialsService { get => __essentialsService.Value; }
        /// <summary>
        /// Lazy creates the service once, on the first property access, and every later read reuses
        /// it.
        /// </summary>
        private readonly Lazy<IEssentialsService> __essentialsService = new Lazy<IEssentialsService>(() => DependencyService.Instance.Get<IEssentialsService>());

        #endregion

        #region Properties

        public Guid UserID
        {
            // Stored as text; a missing or unparsable value reads back as Guid.Empty.
            get => Guid.TryParse(_essentialsService.PreferencesGet(nameof(UserID), string.Empty), out var userID) ? userID : Guid.Empty;
            set => _essentialsService.PreferencesSet(nameof(UserID), value.ToString());
        }

        public string UserEmail
        {
            get => _essentialsService.PreferencesGet(nameof(UserEmail), string.Empty);
            set => _essentialsService.PreferencesSet(nameof(UserEmail), value);
        }

        /// <summary>
        /// English until another is set.
        /// </summary>
        public enLanguage UserLanguage
        {
            // Stored as the enum name from ToString; a missing or unknown name gives English.
            get => Enum.TryParse<enLanguage>(_essentialsService.PreferencesGet(nameof(UserLanguage), string.Empty), out var language) ? language : enLanguage.English;
            set => _essentialsService.PreferencesSet(nameof(UserLanguage), value.ToString());
        }

        public bool IsLoggedIn
        {
            get => _essentialsService.PreferencesGet(nameof(IsLoggedIn), false);
            set => _essentialsService.PreferencesSet(nameof(IsLoggedIn), value);
        }

        public bool IsTutorialScreenShown
        {
            get => _essentialsService.PreferencesGet(nameof(IsTutorialScreenShown), false);
            set => _essentialsService.PreferencesSet(nameof(IsTutorialScreenShown), value);
        }

        public Guid AppLinksProfServiceID
        {
            get => Guid.TryParse(_essentialsService.PreferencesGet(nameof(AppLinksProfServiceID), string.Empty), out var id) ? id : Guid.Empty;
            set => _essentialsService.PreferencesSet(nameof(AppLinksProfServiceID), value.ToString());
        }

        /// <summary>
        /// When the refresh token expires, in UTC.
        /// </summary>
        public DateTime ExpiredIn
        {
            // With no stored value this is DateTime.MinValue, so IsRefreshTokenNotValid reports
            // true before any expiry has been saved.
            get => _essentialsService.PreferencesGet(nameof(ExpiredIn), DateTime.MinValue);
            set => _essentialsService.PreferencesSet(nameof(ExpiredIn), value);
        }

        public string AccessToken
        {
            get => _essentialsService.PreferencesGet(nameof(AccessToken), string.Empty);
            set => _essentialsService.PreferencesSet(nameof(AccessToken), value);
        }

        #endregion

        #region Methods

        public bool IsRefreshTokenNotValid()
        {
            // Equality counts as expired: a value equal to the current UTC time already fails.
            return ExpiredIn <= DateTime.UtcNow;
        }

        #endregion
    }
}
