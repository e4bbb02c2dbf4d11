using System;
using System.IO;
using System.Threading.Tasks;
using Pelvilix.Models;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The device's public files and storage: downloads, PDF viewer and file browser.
    /// </summary>
    public interface IFileBrowserService
    {
        /// <summary>
        /// Called when the PDF viewer is closed.
        /// </summary>
        Action PdfPageClosed { get; set; }

        string GetPublicRootFolderPath();

        /// <summary>
        /// Free bytes on the storage the app writes to.
        /// </summary>
        long GetAvailableStorage();

        long GetFreeInternalStorageInMB();

        Task OpenPDF(string filePath);

        /// <summary>
        /// Returns the full path of the saved file.
        /// </summary>
        Task<string> SaveFileStreamToDownloads(MemoryStream stream, string fileName);

        /// <summary>
        /// The file the user browses to, null when none; one larger than maxFileSize bytes is
        /// flagged.
        /// </summary>
        Task<FileMetaData> OpenFile(int maxFileSize);
    }
}
