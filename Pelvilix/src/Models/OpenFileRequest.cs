namespace Pelvilix.Models
{
    /// <summary>
    /// Asks the device to open File in the app that handles its type.
    /// </summary>
    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }
}
