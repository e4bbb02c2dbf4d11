using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Files in the app's own data folder, named by file name, and the app's embedded resources.
    /// </summary>
    public interface IFileSystemService
    {
        string GetFullPathByName(string fileName);

        bool IsFileExists(string fileName);

        /// <summary>
        /// Returns the full path of the saved file.
        /// </summary>
        Task<string> SaveStream(Stream stream, string fileName);

        /// <summary>
        /// Creates (or empties) the file at the full path.
        /// </summary>
        Stream OpenWriteFileStream(string filePath);

        Task WriteAllBytesAsync(string filePath, byte[] bytes);

        string GetFileContentTypeByPath(string filePath);

        /// <summary>
        /// The JSON resource read as T.
        /// </summary>
        T GetModelFromEmbeddedResourceFile<T>(Assembly assembly, string resourceName);
    }
}
