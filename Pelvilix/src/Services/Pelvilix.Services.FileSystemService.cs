/*
 * Maps bare file names onto the app data folder, checks and writes files there, and turns embedded
 * JSON resources into objects; SaveStream and IsFileExists both go through GetFullPathByName, so
 * they agree on where a name lives.
 */
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// Files in the app's data folder and the app's embedded JSON resources.
    /// </summary>
    public class FileSystemService : IFileSystemService
    {
        #region Methods

        public string GetFullPathByName(string fileName)
        {
            // Path.Combine returns fileName unchanged when it is already a rooted path, so a full
            // path passes straight through.
            return Path.Combine(FileSystem.AppDataDirectory, fileName);
        }

        public bool IsFileExists(string fileName)
        {
            return File.Exists(GetFullPathByName(fileName));
        }

        public async Task<string> SaveStream(Stream stream, string fileName)
        {
            var filePath = GetFullPathByName(fileName);
            // File.Create truncates an existing file, and the using closes it before the path is
            // returned; copying starts at the source stream's current position.
            using (var fileStream = OpenWriteFileStream(filePath))
                await stream.CopyToAsync(fileStream);

            return filePath;
        }

        public Stream OpenWriteFileStream(string filePath)
        {
            return File.Create(filePath);
        }

        public Task WriteAllBytesAsync(string filePath, byte[] bytes)
        {
            return File.WriteAllBytesAsync(filePath, bytes);
        }

        public string GetFileContentTypeByPath(string filePath)
        {
            return new ReadOnlyFile(filePath).ContentType;
        }

        public T GetModelFromEmbeddedResourceFile<T>(Assembly assembly, string resourceName)
        {
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
        }

        #endregion
    }
}
