namespace Pelvilix.Enums
{
    /// <summary>
    /// Language of the user interface; English is first and is the fallback.
    /// </summary>
    public enum enLanguage
    {
        English,
        German,
        Italian,
        CS
    }
}
