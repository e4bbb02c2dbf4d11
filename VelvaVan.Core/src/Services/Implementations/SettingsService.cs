/*
 * Extends the Pelvilix settings service with app-specific settings, each stored through the
 * inherited _essentialsService preferences under a fixed string key. Getters read the store on
 * every access and setters write straight through, so there is no cached copy to keep in sync.
 */
using System;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using Newtonsoft.Json;
using Pelvilix.Extensions;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.Services.Implementations
{
	public class SettingsService : Pelvilix.Services.SettingsService<enCustomCommand>, VelvaVan.Services.Contracts.ISettingsService
	{
		/// <summary>
		/// The new modifier hides the base member of the same name, so code holding this object as
		/// the base type still reaches the base version. The value is stored as JSON text under
		/// UserSettingsDuringEULA and parsed back on each read.
		/// </summary>
		public new UserSettings UserSettingsDuringEULA
		{
			get
			{
				string value = _essentialsService
					.PreferencesGet("UserSettingsDuringEULA", string.Empty);

				return JsonConvert.DeserializeObject<UserSettings>(value);
			}

			set
			{
				_essentialsService
					.PreferencesSet("UserSettingsDuringEULA", JsonConvert.SerializeObject(value));
			}
		}

		public string EnvironmentName
		{
			get
			{
				// With no saved value, this falls back to the build settings' environment
				// converted to a string.
				return _essentialsService.PreferencesGet("Environment", Core.Settings.GlobalSettings.BuildSettingsInformation.Environment.ToString());
			}
			set
			{
				_essentialsService.PreferencesSet("Environment", value);
			}
		}

		public bool SearchResultGridView
		{
			get
			{
				// Defaults to true until a value is saved, as IsJALLALIA below also does.
				return _essentialsService.PreferencesGet("SearchResultGridView", true);
			}
			set
			{
				_essentialsService.PreferencesSet("SearchResultGridView", value);
			}
		}

		public bool IsJALLALIA
		{
			get
			{
				return _essentialsService.PreferencesGet("IsJALLALIA", true);
			}
			set
			{
				_essentialsService.PreferencesSet("IsJALLALIA", value);
			}
		}
	}
}
