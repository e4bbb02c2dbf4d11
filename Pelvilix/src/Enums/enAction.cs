namespace Pelvilix.Enums
{
    /// <summary>
    /// What a professional-service screen does with the request it is given.
    /// </summary>
    public enum enAction
    {
        Create,
        Edit,
        Duplicate
    }
}
