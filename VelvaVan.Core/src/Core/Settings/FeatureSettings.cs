/*
 * Loads per-country feature flags once from a platform-specific JSON resource embedded in the
 * GlobalSettings assembly, then answers queries by reading a named boolean property, via
 * reflection, from the country's first matching entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


using Pelvilix.Enums;

using Pelvilix.Services;

using Pelvilix.Services.Contracts;

using VelvaVan.Core;

namespace VelvaVan.Core.Settings
{
    public static class FeatureSettings
    {
        private static List<FeatureSetting> _featureSettings;

        static FeatureSettings()
        {
			var _devicePlatform = DependencyService.Instance.Get<IEssentialsService>(enDependencyFetchTarget.NewInstance).DeviceRuntimePlatform;
			// The resource name is GlobalSettings' namespace, then ".featuresettings.", the
			// platform name and ".json".
			var FeatureSettingsEmbeddedSource = string.Concat(typeof(GlobalSettings).Namespace , ".featuresettings.",_devicePlatform.ToString(),".json");

			var _assembly = typeof(GlobalSettings).GetTypeInfo().Assembly;
			_featureSettings = DependencyService.Instance.Get<IFileSystemService>(enDependencyFetchTarget.NewInstance).GetModelFromEmbeddedResourceFile<List<FeatureSetting>>(_assembly, FeatureSettingsEmbeddedSource);
        }

		public static bool IsFeatureEnabled(string country, string featureName)
		{
			try
			{
				// First() throws when no entry matches; the catch turns that, an unknown property
				// name or a non-bool value into false.
				var settingsForCountry = _featureSettings.Where(x => x.Country == country).First();
				var result = GetPropValue(settingsForCountry,featureName);
				// A null property value also yields false.
				return result != null && (bool) result;
			}
			catch
			{
				return false;
			}
		}


		private static Object GetPropValue(object src, string propName)
		{
			return src.GetType().GetProperty(propName).GetValue(src, null);
		}
	}
}
