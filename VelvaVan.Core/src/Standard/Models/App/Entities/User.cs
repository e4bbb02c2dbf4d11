/*
 * Represents a stored user account: sign-in and profile fields plus child collections of
 * subscriptions, settings and projects. Region and language properties read from the first
 * settings record and fall back to defaults when there is none. Before an add, validation cascades
 * to each subscription and settings record, and saving the user also saves its subscriptions.
 */
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Data.Constants;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("Users")]
    public class User : BaseEntity
    {
        public string Email { get; set; }

        public string AccessToken { get; set; }

        public string TokenID { get; set; }

        public string ExpiresIn { get; set; }

        public string Picture { get; set; }

        public string Type { get; set; }

        public string EltezaID { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        [JsonIgnore]
        [NotMapped]
        public string FullName => $"{FirstName} {LastName}";

        [JsonIgnore]
        [NotMapped]
        public bool IsJALLALIA => UserSettingsInstance?.WorkflowRegionEnum == enWorkflowRegionType.JALLALIA;

        [JsonIgnore]
        [NotMapped]
        public string WorkflowRegion => (UserSettingsInstance?.WorkflowRegion) ?? enWorkflowRegionType.None.ToString();

        [JsonIgnore]
        [NotMapped]
        public UserSubscribtion UserSubscribtionInstance => (UserSubscribtion is null) || (!UserSubscribtion.Any()) ? null : UserSubscribtion.First();

        [JsonIgnore]
        [NotMapped]
        public UserSettings UserSettingsInstance => (UserSettings is null) || (!UserSettings.Any()) ? null : UserSettings.First();

        /// <summary>
        /// Without settings, this falls back to the default culture's two-letter language code in
        /// lower case.
        /// </summary>
        public string Language => UserSettingsInstance?.Language ?? Pelvilix.Data.Constants.Constants.CultureInformation.DefaultCulture.TwoLetterISOLanguageName.ToLower(CultureInfo.InvariantCulture);

        /// <summary>
        /// Matches only the first two letters, so "pt-BR" would match an entry whose TwoLetterIso
        /// is "pt". No match or empty text gives English.
        /// </summary>
        public enLanguage LanguageEnum => string.IsNullOrEmpty(Language)
                                                        ? enLanguage.English
                                                        : Pelvilix.Data.Constants.Constants.Languages()
                                                                   .FirstOrDefault(x => x.TwoLetterIso == Language.Substring(0, 2))?.Language ?? enLanguage.English;

        public string MarketOriginalCountry { get; set; }

        public bool Is3G4GEnabled { get; set; } = true;

        public ICollection<UserSubscribtion> UserSubscribtion { get; set; } = new List<UserSubscribtion>();

        public ICollection<UserSettings> UserSettings { get; set; } = new List<UserSettings>();

        public ICollection<Project> Projects { get; set; } = new List<Project>();

        protected override void VerifyBeforeAddProtected()
        {
            base.VerifyBeforeAddProtected();

            // Calls VerifyBeforeAdd on each child so that the children are checked along with the
            // user.
            UserSubscribtion?.ForEach(x => x.VerifyBeforeAdd());

            UserSettings?.ForEach(x => x.VerifyBeforeAdd());
        }

        protected async override Task<bool> AddOrUpdateProtected()
        {
            var successfull = await base.AddOrUpdateProtected();
            // Subscriptions are saved only after the user itself saved successfully. They are
            // saved concurrently, and the result is true only if every save returns true, which
            // also holds for an empty collection.
            if (successfull)
            {
                successfull = (await Task.WhenAll(UserSubscribtion?.Select(x => _domainEntitiesService.AddOrUpdateItem(x))))
                                          .All(x => x);
            }

            return successfull;
        }

        protected override string GetDebuggerDisplayInformation()
        {
            return $"{Email}, {FullName}";
        }
    }
}
