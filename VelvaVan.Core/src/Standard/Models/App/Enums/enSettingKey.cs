namespace VelvaVan.Standard.Models.App.Enums
{
    /// <summary>
    /// Keys of the user settings; the name is the key sent to the server.
    /// </summary>
    public enum enSettingKey
    {
        isTracked,
        currency,
        language,
        units,
        timezone,
        countryCode,
        workflowRegion
    }
}
