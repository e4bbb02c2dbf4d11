using System.Resources;

namespace VelvaVan
{
    /// <summary>
    /// The app's bundled texts (AppResources.resx), the local fallback behind the translations.
    /// </summary>
    public static class AppResources
    {
        public static ResourceManager ResourceManager { get; } = new ResourceManager(typeof(AppResources).FullName, typeof(AppResources).Assembly);
    }
}
