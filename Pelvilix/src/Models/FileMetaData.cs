using System.IO;

namespace Pelvilix.Models
{
    /// <summary>
    /// A file the user browsed to, with its content.
    /// </summary>
    public class FileMetaData
    {
        public string Name { get; set; }

        /// <summary>
        /// Null when the file was not read.
        /// </summary>
        public Stream Stream { get; set; }

        public bool IsDocumentHasUnSupportedSize { get; set; }
    }
}
