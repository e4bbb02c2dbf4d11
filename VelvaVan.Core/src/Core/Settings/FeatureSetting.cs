namespace VelvaVan.Core.Settings
{
    /// <summary>
    /// One region's entry of featuresettings.&lt;platform&gt;.json. Each feature is a bool property
    /// named as its enFeature member; FeatureSettings reads it by that name.
    /// </summary>
    public class FeatureSetting
    {
        public string Country { get; set; }

        public bool DeleteAccount { get; set; }

        public bool notesAndAttachments { get; set; }
    }
}
