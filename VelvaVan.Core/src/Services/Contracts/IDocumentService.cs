/*
 * Contract for documents on the device: storage and camera permission checks, size limits, unique
 * file names, downloads to local paths with or without progress, opening files, and taking,
 * selecting and uploading photos or files. Download results come back as tuples carrying a success
 * flag and local path, plus a ServerException for the plain download.
 */
using VelvaVan.Core.Models.App.EJ;
using VelvaVan.Data.Models.App.Models;
using VelvaVan.Standard.Models.App.Entities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Pelvilix.Data.Models.Exceptions;

namespace VelvaVan.Services.Contracts
{
    public interface IDocumentService
    {
        Task<bool> CheckStorageAndCameraPermissions();
        Task<bool> CheckSoragePermissions();
        bool CheckCameraVailability();
        bool CheckDataLength(long documentSize);
        bool CheckMaxDataLength(long documentSize, long totalDocumentsSize);
        /// <summary>
        /// Takes the existing names along with the original one, so the returned name can be chosen
        /// against all of them.
        /// </summary>
        string GetUniqueFileName(IEnumerable<string> fileNames, string originFileName);
        string GetImageByExistedDocuments(Typical typical = null, Product product = null);        
        Task<(bool isSucessfull, string localPath, ServerException serverException)> DownloadAndSaveFile(string url, string fileName, bool ignoreAuthorization = false);
        /// <summary>
        /// currentIndex and totalCount place this file within a batch for progress; the
        /// cancellation token defaults to none.
        /// </summary>
        Task<(bool isSuccess, string localFilePath)> DownloadWithProgressAndSaveFile(string download_url, string local_file_path, int currentIndex, int totalCount, System.Threading.CancellationToken cancellationToken = default);
        Task OpenFile(string localPath, bool isPdf = false, string originalUrl = null, string fileName = null);
        Task<bool> DownloadAndOpenDocument(string url, string fileName, bool isPdf = false, bool ignoreAuthorization = false);        
        Task<Tuple<bool, FileData>> TakeOrSelectPhoto(bool isTakePhoto); 
        Task<Tuple<bool, LoadedDocument>> TakeSelectUploadFileUI(long documentSize, IEnumerable<string> fileNames, Guid? parentID = null); 

    }
}
