namespace Pelvilix.Models.Contracts
{
    /// <summary>
    /// An object that is kept in step with the cloud.
    /// </summary>
    public interface ISynchronizable
    {
        bool IsSynced { get; set; }
        bool IsLightSynced { get; set; }
        bool IsCanNotBeSynced { get; set; }

        /// <summary>
        /// Copies the synchronization state to another object and returns it.
        /// </summary>
        ISynchronizable CloneTo(ISynchronizable synchronizable);
    }
}
