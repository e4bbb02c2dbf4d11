using System;
using System.IO;
using System.Threading.Tasks;

namespace Pelvilix.Models
{
    /// <summary>
    /// A file picked or captured on the device; its content is read only when OpenReadAsync is
    /// called.
    /// </summary>
    public class FileResult
    {
        private readonly Func<Task<Stream>> _openReadAsync;

        public FileResult(string fileName, string fullPath, string contentType, Func<Task<Stream>> openReadAsync)
        {
            FileName = fileName;
            FullPath = fullPath;
            ContentType = contentType;
            _openReadAsync = openReadAsync;
        }

        public string FileName { get; }

        public string FullPath { get; }

        public string ContentType { get; }

        public Task<Stream> OpenReadAsync() => _openReadAsync();
    }
}
