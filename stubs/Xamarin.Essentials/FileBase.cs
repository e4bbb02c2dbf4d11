// Stand-in for Xamarin.Essentials' FileBase, FileResult, ReadOnlyFile and EmailAttachment: a file of
// this machine named by its full path, its content type taken from its extension.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FileBase
    {
        #region Fields

        /// <summary>
        /// The list is fixed, so an extension not listed gets application/octet-stream here even
        /// where the platform, which the library asks, knows its type.
        /// </summary>
        private static readonly Dictionary<string, string> _contentTypes = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
        {
            { ".pdf", "application/pdf" },
            { ".jpg", "image/jpeg" },
            { ".jpeg", "image/jpeg" },
            { ".png", "image/png" },
            { ".gif", "image/gif" },
            { ".bmp", "image/bmp" },
            { ".heic", "image/heic" },
            { ".svg", "image/svg+xml" },
            { ".txt", "text/plain" },
            { ".csv", "text/csv" },
            { ".json", "application/json" },
            { ".xml", "application/xml" },
            { ".zip", "application/zip" },
            { ".doc", "application/msword" },
            { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
            { ".xls", "application/vnd.ms-excel" },
            { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
            { ".ppt", "application/vnd.ms-powerpoint" },
            { ".pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation" },
            { ".mp4", "video/mp4" },
            { ".mov", "video/quicktime" },
        };

        #endregion

        #region Constructors

        public FileBase(string fullPath)
        {
            FullPath = fullPath;
        }

        #endregion

        #region Properties

        public string FullPath { get; }

        public string FileName => Path.GetFileName(FullPath);

        /// <summary>
        /// From the extension alone; the file is not opened. Unknown extensions give
        /// application/octet-stream.
        /// </summary>
        public string ContentType => _contentTypes.TryGetValue(Path.GetExtension(FullPath) ?? string.Empty, out var contentType)
            ? contentType
            : "application/octet-stream";

        #endregion

        #region Methods

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(FullPath));
        }

        #endregion
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public class ReadOnlyFile : FileBase
    {
        public ReadOnlyFile(string fullPath) : base(fullPath)
        {
        }
    }

    public class EmailAttachment : FileBase
    {
        public EmailAttachment(string fullPath) : base(fullPath)
        {
        }
    }
}
