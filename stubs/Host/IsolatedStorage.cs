// Stand-in for the phone's isolated storage, which Xamarin.Forms keeps its cache of images from
// addresses in: a folder in the app's cache folder on this machine.
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Host
{
    public class IsolatedStorage : IIsolatedStorageFile
    {
        #region Fields

        private readonly string _root;

        #endregion

        #region Constructors

        public IsolatedStorage(string root)
        {
            _root = root;
        }

        #endregion

        #region Methods

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(FullPath(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path)
        {
            return Task.FromResult(Directory.Exists(FullPath(path)));
        }

        public Task<bool> GetFileExistsAsync(string path)
        {
            return Task.FromResult(File.Exists(FullPath(path)));
        }

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
        {
            return Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(FullPath(path))));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            return Task.FromResult<Stream>(File.Open(FullPath(path), mode, access));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Task.FromResult<Stream>(File.Open(FullPath(path), mode, access, share));
        }

        private string FullPath(string path)
        {
            return Path.Combine(_root, path);
        }

        #endregion
    }
}
