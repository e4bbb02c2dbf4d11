/*
 * Keeps a few app settings as preference entries read and written through the inherited
 * _essentialsService, with nothing cached in this class, so every get reads the store and every
 * set writes it at once. Most keys are the property names, but EnvironmentName uses the fixed key
 * "Environment". UserSettingsDuringEULA is kept as JSON text.
 */
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Core.Settings;
using Newtonsoft.Json;
using Pelvilix.Services;

namespace VelvaVan.Services.Implementations
{
	public class ApplicationSettingsService : SettingsService, IApplicationSettingsService
	{
		public UserSettings UserSettingsDuringEULA
		{
			get
			{
				// The object is rebuilt from the stored JSON on every get, so each read returns a
				// new instance and changing it does not update the store.
				return JsonConvert.DeserializeObject<UserSettings>(_essentialsService.PreferencesGet(nameof(UserSettingsDuringEULA), string.Empty));
			}
			set
			{
				// Setting null stores the JSON literal null, which reads back as null;
				// CommandsHandlerService uses this to clear the value.
				_essentialsService.PreferencesSet(nameof(UserSettingsDuringEULA), JsonConvert.SerializeObject(value));
			}
		}

		public string EnvironmentName
		{
			get
			{
				// Until a value is set, the build's environment name is returned as the default.
				return _essentialsService.PreferencesGet("Environment", GlobalSettings.BuildSettingsInformation.Environment.ToString());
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
				// Reads true when nothing is stored yet.
				return _essentialsService.PreferencesGet(nameof(SearchResultGridView), true);
			}
			set
			{
				_essentialsService.PreferencesSet(nameof(SearchResultGridView), value);
			}
		}

		public bool IsJALLALIA
		{
			get
			{
				return _essentialsService.PreferencesGet(nameof(IsJALLALIA), true);
			}
			set
			{
				_essentialsService.PreferencesSet(nameof(IsJALLALIA), value);
			}
		}

		public string CustomerID
		{
			get
			{
				return _essentialsService.PreferencesGet(nameof(CustomerID), string.Empty);
			}
			set
			{
				_essentialsService.PreferencesSet(nameof(CustomerID), value);
			}
		}
		
		public ApplicationSettingsService() 
		{
		}
	}
}
