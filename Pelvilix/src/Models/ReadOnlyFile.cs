namespace Pelvilix.Models
{
    /// <summary>
    /// A file on the device, named by its path.
    /// </summary>
    public class ReadOnlyFile
    {
        public ReadOnlyFile(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
