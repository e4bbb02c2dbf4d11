/*
 * Describes a file by name, path and size, all fixed at construction, plus a settable flag for
 * whether its size is unsupported.
 */
namespace VelvaVan.Data.Models.App.Models
{
    public class FileData
    {
        public FileData(string fileName, string filePath, long fileSize)
        {
            FileName = fileName;
            FilePath = filePath;
            FileSize = fileSize;
        }

        public string FileName { get; }

        public string FilePath { get; }

        public long FileSize { get; }

        public bool IsDocumentHasUnSupportedSize { get; set; }
    }
}
