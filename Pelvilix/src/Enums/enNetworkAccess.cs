namespace Pelvilix.Enums
{
    /// <summary>
    /// Network reachability; Unknown is first, so an unset value reads as Unknown.
    /// </summary>
    public enum enNetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }
}
