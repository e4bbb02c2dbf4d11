namespace Pelvilix.Enums
{
    /// <summary>
    /// How DependencyService hands out an instance: GlobalInstance is the one shared instance;
    /// NewInstance and NewInstanceForEachCall both build a new one on every call.
    /// </summary>
    public enum enDependencyFetchTarget
    {
        GlobalInstance,
        NewInstance,
        NewInstanceForEachCall
    }
}
