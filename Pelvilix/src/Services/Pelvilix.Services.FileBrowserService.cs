/*
 * Handles device file work through Xamarin.Essentials and System.IO. It covers a Download folder
 * under the app data directory, free space on that folder's drive, opening a PDF through the
 * launcher, saving a stream into the folder, and picking a file into memory. PdfPageClosed is a
 * settable callback that this class does not invoke itself.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Pelvilix.Models;
using Pelvilix.Models.Exceptions;
using Pelvilix.Services.Contracts;
using OpenFileRequest = Xamarin.Essentials.OpenFileRequest;
using ReadOnlyFile = Xamarin.Essentials.ReadOnlyFile;

namespace Pelvilix.Services
{
    /// <summary>
    /// The device's public Download folder, its free storage, the PDF viewer (the system's
    /// launcher) and the file browser (the file picker).
    /// </summary>
    public class FileBrowserService : IFileBrowserService
    {
        #region Properties

        public Action PdfPageClosed { get; set; }

        #endregion

        #region Methods

        public string GetPublicRootFolderPath()
        {
            // CreateDirectory does nothing when the folder already exists and returns its info
            // either way, so the returned path always exists after the call.
            return Directory.CreateDirectory(Path.Combine(FileSystem.AppDataDirectory, "Download")).FullName;
        }

        public long GetAvailableStorage()
        {
            return new DriveInfo(Path.GetPathRoot(FileSystem.AppDataDirectory)).AvailableFreeSpace;
        }

        public long GetFreeInternalStorageInMB()
        {
            // Integer division drops the remainder; for example, 1,572,864 free bytes gives 1 MB.
            return GetAvailableStorage() / (1024 * 1024);
        }

        public Task OpenPDF(string filePath)
        {
            return Launcher.OpenAsync(new OpenFileRequest { File = new ReadOnlyFile(filePath) });
        }

        public async Task<string> SaveFileStreamToDownloads(MemoryStream stream, string fileName)
        {
            // Free space is checked before the file is created, so a stream that is too large
            // leaves no file behind.
            if (stream.Length > GetAvailableStorage())
                throw new FullStorageException();

            var filePath = Path.Combine(GetPublicRootFolderPath(), fileName);
            // File.Create overwrites any existing file with the same name. CopyToAsync copies from
            // the stream's current position, so the caller must rewind the stream first.
            using (var fileStream = File.Create(filePath))
                await stream.CopyToAsync(fileStream);

            return filePath;
        }

        /// <summary>
        /// A file over the size is not read: it comes flagged, with no stream.
        /// </summary>
        public async Task<FileMetaData> OpenFile(int maxFileSize)
        {
            var file = await FilePicker.PickAsync();
            // Null means the user cancelled the picker.
            if (file == null)
                return null;

            // maxFileSize is in bytes, and a file of exactly that size is accepted.
            var fileMetaData = new FileMetaData { Name = file.FileName, IsDocumentHasUnSupportedSize = new FileInfo(file.FullPath).Length > maxFileSize };
            if (!fileMetaData.IsDocumentHasUnSupportedSize)
            {
                fileMetaData.Stream = new MemoryStream();
                using (var stream = await file.OpenReadAsync())
                    await stream.CopyToAsync(fileMetaData.Stream);

                // Rewound so that the caller reads the copy from its start.
                fileMetaData.Stream.Position = 0;
            }

            return fileMetaData;
        }

        #endregion
    }
}
