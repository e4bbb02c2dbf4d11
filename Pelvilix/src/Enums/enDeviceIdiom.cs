namespace Pelvilix.Enums
{
    /// <summary>
    /// Device form factor; None is first, so an unset idiom reads as None.
    /// </summary>
    public enum enDeviceIdiom
    {
        None,
        Phone,
        Tablet
    }
}
