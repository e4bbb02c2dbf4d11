/*
 * Lets users bring documents and photos into the app and downloads, opens and picks display images
 * for documents. TakeSelectUploadFileUI checks permissions and shows an action sheet, then sends
 * the chosen action to TakeOrSelectPhotoUI or PickFileAsync. Both paths save the content locally,
 * reject it if it is too big, and, when a parent ID is given, upload it through PostDocument.
 * Downloads go through the web service from the base class. DownloadWithProgressAndSaveFile
 * reports progress on the command bus through the shared UpdateProgressAction delegate, and
 * DownloadAndOpenDocument chains DownloadAndSaveFile with OpenFile.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.Arguments;
using VelvaVan.Core.Models.App.EJ;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Core.Settings;
using VelvaVan.Data.Models.App.Models;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.UserDialogs;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Data.Models.Exceptions;
using Pelvilix.Enums;
using Pelvilix.Models;
using Pelvilix.Models.Exceptions;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using ProfessionalDocument = VelvaVan.Standard.Models.App.Entities.ProfessionalServices.Document;

namespace VelvaVan.Services.Implementations
{
    /// <summary>
    /// Relies on base-class members (_essentialsService, _webService, _commandsBusService,
    /// _translateExtensionService, _navigationService, _connectivityService, _imageService) that
    /// are used here but not set in this constructor. UI feedback is raised as enCustomCommand
    /// values on the command bus rather than shown directly.
    /// </summary>
    public class DocumentService : BaseService<enCustomCommand>, IDocumentService
    {
        private readonly IFileSystemService _fileSystemService;
        private readonly IFileBrowserService _fileBrowserService;
        private readonly IPermissionsService _permissionsService;

        /// <summary>
        /// Resolved from the service locator on first use of Value, which happens only in
        /// PostDocument. The true argument makes the lazy initialization thread-safe, so concurrent
        /// first calls create a single instance.
        /// </summary>
        private readonly Lazy<IProfessionalService> _professionalService =
            new Lazy<IProfessionalService>(() => DependencyService.Instance.Get<IProfessionalService>(), true);

        private readonly Lazy<IUserService> _userService =
            new Lazy<IUserService>(() => DependencyService.Instance.Get<IUserService>(), true);

        /// <summary>
        /// A multicast delegate shared by every call to DownloadWithProgressAndSaveFile. Each call
        /// adds its own handler before the request and removes it in finally, so the handler does
        /// not stay attached after that call ends.
        /// </summary>
        private Action<double> UpdateProgressAction;

        public DocumentService(IFileSystemService fileSystemService, IFileBrowserService fileBrowserService,
            IPermissionsService permissionsService)
        {
            _fileSystemService = fileSystemService;
            _fileBrowserService = fileBrowserService;
            _permissionsService = permissionsService;
        }

        /// <summary>
        /// Returns true only when every permission required for the platform is granted. It checks
        /// permissions but never requests them.
        /// </summary>
        public async Task<bool> CheckStorageAndCameraPermissions()
        {
            // Android versions whose version string contains neither "13" nor "14", and all iOS
            // devices, need camera plus both storage permissions. This is a substring match: for
            // example, "14.1" counts as 14 and goes to the camera-only branch below.
            if ((_essentialsService.DeviceInfo.Platform == enPlatform.Android &&
                 !_essentialsService.DeviceInfo.VersionString.Contains("13") &&
                 !_essentialsService.DeviceInfo.VersionString.Contains("14")) ||
                _essentialsService.DeviceInfo.Platform == enPlatform.iOS)
            {
                // The && chain short-circuits, so a denied camera permission skips the storage
                // checks.
                if (await _permissionsService.CheckPermissions(enPermissions.Camera) ==
                    enPermissionStatus.Granted &&
                    await _permissionsService.CheckPermissions(enPermissions.StorageRead) ==
                    enPermissionStatus.Granted &&
                    await _permissionsService.CheckPermissions(enPermissions.StorageWrite) ==
                    enPermissionStatus.Granted)
                {
                    return true;
                }

                return false;
            }

            // Reached on Android 13/14 and on any platform other than Android and iOS; only the
            // camera permission is required there.
            if (await _permissionsService.CheckPermissions(enPermissions.Camera) ==
                enPermissionStatus.Granted)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same platform split as CheckStorageAndCameraPermissions but ignores the camera.
        /// Outside the Android-legacy/iOS branch, storage counts as allowed without any check.
        /// </summary>
        public async Task<bool> CheckSoragePermissions()
        {
            if ((_essentialsService.DeviceInfo.Platform == enPlatform.Android &&
                 !_essentialsService.DeviceInfo.VersionString.Contains("13") &&
                 !_essentialsService.DeviceInfo.VersionString.Contains("14")) ||
                _essentialsService.DeviceInfo.Platform == enPlatform.iOS)
            {
                if (await _permissionsService.CheckPermissions(enPermissions.StorageRead) ==
                    enPermissionStatus.Granted &&
                    await _permissionsService.CheckPermissions(enPermissions.StorageWrite) ==
                    enPermissionStatus.Granted)
                {
                    return true;
                }

                return false;
            }

            return await Task.FromResult(true);
        }

        public bool CheckCameraVailability()
        {
            // Passes a fixed false condition and the Granted status, plus translated title and
            // message texts, to the permissions service's validation helper. TakeOrSelectPhoto
            // treats a true result as a reason to stop before capturing.
            return _permissionsService.CheckPermissionAndValidation(false, enPermissionStatus.Granted,
                _translateExtensionService.Translate("NoCameraLabel"),
                _translateExtensionService.Translate("NocameraavailableLabel"));
        }

        /// <summary>
        /// Returns true, meaning reject, only when the size exceeds CommonConstants.MaxDocumentSize
        /// and the validation helper (called with true and the size-error texts) also returns true.
        /// Because of short-circuiting, the helper runs only for oversized input.
        /// </summary>
        public bool CheckDataLength(long documentSize)
        {
            return documentSize > CommonConstants.MaxDocumentSize &&
                   _permissionsService.CheckPermissionAndValidation(true, enPermissionStatus.Granted,
                       _translateExtensionService.Translate("ej.create.mob_information"),
                       _translateExtensionService.Translate("ej.create.mob_error_datalength"));
        }

        /// <summary>
        /// Adds the new item to the running total already attached. For example, if the limit is L,
        /// a new file of size s and a total of t are rejected when s + t &gt; L. As with
        /// CheckDataLength, the validation helper runs only when the limit is exceeded.
        /// </summary>
        public bool CheckMaxDataLength(long documentSize, long totalDocumentsSize)
        {
            return ((documentSize + totalDocumentsSize) > CommonConstants.MaxTotalsDocumentsSize &&
                    _permissionsService.CheckPermissionAndValidation(true, enPermissionStatus.Granted,
                        _translateExtensionService.Translate("InfomationLabel"),
                        _translateExtensionService.Translate("ErrorAllDocSizeLabel")));
        }

        /// <summary>
        /// Get unique filename if origin filename in list  
        /// </summary>
        public string GetUniqueFileName(IEnumerable<string> fileNames, string originFileName)
        {
            // With no list to compare against, the original name is returned unchanged.
            if (fileNames == null) return originFileName;

            var resultFileName = originFileName;
            try
            {
                var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(originFileName);
                var extension = Path.GetExtension(originFileName);
                var index = 1;

                // Comparison ignores case, and the counter grows until a free name is found. For
                // example, given "Scan.pdf" and a list holding "scan.pdf" and "Scan (1).pdf", the
                // result is "Scan (2).pdf". Each suffix is built from the original base name, so
                // suffixes never stack.
                while (fileNames.Any(x => x.Equals(resultFileName, StringComparison.OrdinalIgnoreCase))) 
                {
                    resultFileName = $"{fileNameWithoutExtension} ({index}){extension}";
                    index += 1;
                }

                return resultFileName;
            }
            catch (Exception ex)
            {
                // On any exception the last candidate computed is returned, which may still
                // collide with an existing name.
                LogService.Log(ex, string.Empty, nameof(GetUniqueFileName));
            }

            return resultFileName;
        }

        /// <summary>
        /// Download and save file by existed BASE64 or URL location.  
        /// </summary>
        public async Task<(bool isSucessfull, string localPath, ServerException serverException)>
            DownloadAndSaveFile(string url, string fileName, bool ignoreAuthorization = false)
        {
            try
            {
                // The existence check uses the name before slashes are removed, and a file already
                // at that path is returned without downloading again.
                var filePath = _fileSystemService.GetFullPathByName(fileName);
                if (File.Exists(filePath))
                    return (true, filePath, null);

                // Slashes are removed so the name is saved as a single file name rather than being
                // treated as a subpath.
                fileName = fileName.Replace("/", string.Empty);

                // Handles inline JPEG data URIs without a network call. Every occurrence of the
                // prefix is stripped before Base64 decoding, and invalid Base64 throws into the
                // catch below.
                if (url.Contains("data:image/jpeg;base64,"))
                {
                    var bytes = Convert.FromBase64String(url.Replace("data:image/jpeg;base64,", string.Empty));
                    using var stream = new MemoryStream(bytes);

                    var fullFileName = await _fileSystemService.SaveStream(stream, fileName ?? "");
                    return (true, fullFileName, null);
                }

                // For a real URL the response stream is saved as is. A failed request returns the
                // server exception to the caller, while a thrown exception returns null in that
                // slot.
                var downloadResult = await _webService.SendGetStreamRequest(url, ignoreAuthorization);
                if (!downloadResult.IsSuccess)
                    return (false, string.Empty, downloadResult.Exception);

                // The using declaration disposes the response stream when the method returns,
                // after SaveStream has finished reading it.
                using var responseStream = downloadResult.Model;
                
                var fullName = await _fileSystemService.SaveStream(responseStream, fileName ?? "");
                return (true, fullName, null);
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(DownloadAndSaveFile));
                
                return (false, string.Empty, null);
            }
        }

        /// <summary>
        /// Returns (success, savedPath). Cancellation is reported as success with an empty path, so
        /// callers must check the path as well as the flag.
        /// </summary>
        public async Task<(bool, string)> DownloadWithProgressAndSaveFile(string url, string fileName, int currentIndex, int totalCount,
            CancellationToken cancellationToken = default)
        {
            // Each progress value is forwarded on the command bus together with this file's
            // position in the batch, so the UI can show, for example, file 2 of 5 at 40%.
            Action<double> progressHandler = progress =>
            {
                _commandsBusService.RaiseCommand(enCustomCommand.ShowConsolidatedDetailsDownloadStep,
                    new ProgressInfoArgs(progress, currentIndex, totalCount));
            };

            try
            {
                // A missing file name fails before any network or storage work; a token already
                // cancelled returns before the size query.
                if (string.IsNullOrEmpty(fileName)) return (false, string.Empty);
                if (cancellationToken.IsCancellationRequested) return (true, string.Empty);

                var progressInfoArgs = new ProgressInfoArgs(0, currentIndex, totalCount, "");

                // The content size is fetched first so a file that cannot fit is refused before
                // any bytes are downloaded. StorageException is rethrown rather than logged, so
                // callers see it.
                var availableSpace = _fileBrowserService.GetAvailableStorage();
                var fileSize = await _webService.GetContentSize(url, true, cancellationToken);

                if (fileSize > availableSpace)
                {
                    throw new StorageException("not enough space");
                }

                // The handler is attached only after the pre-checks pass. The finally block still
                // removes it on every exit, and removing a handler that was never added does
                // nothing.
                UpdateProgressAction += progressHandler;
                
                var downloadResult = await _webService.SendGetBytesRequest(url, true, UpdateProgressAction, cancellationToken);
                byte[] result = downloadResult.Model;
                // A null body is treated as a cancellation when the token was cancelled, and as a
                // plain failure otherwise.
                if (result == null) return (cancellationToken.IsCancellationRequested, string.Empty);

                var s = new MemoryStream(result);

                // The downloaded bytes go to the device's Downloads location through the file
                // browser service, not to the app's own file store used by DownloadAndSaveFile.
                var fullName = await _fileBrowserService.SaveFileStreamToDownloads(s, fileName);
                return (true, fullName);
            }
            catch (FullStorageException)
            {
                throw;
            }
            catch (StorageException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(DownloadWithProgressAndSaveFile));
                return (false, string.Empty);
            }
            finally
            {
                UpdateProgressAction -= progressHandler;
            }
        }

        /// <summary>
        /// Open downloaded file with described application
        /// </summary>
        public Task OpenFile(string localPath, bool isPdf = false, string originalUrl = null, string fileName = null)
        {
            // An empty or null path skips both open branches and shows the "PdfcontentLabel"
            // message instead.
            LogService.Log($"File path:{localPath}", nameof(OpenFile));

            if (!string.IsNullOrEmpty(localPath))
            {
                // On iOS, PDFs open in the in-app viewer. The close callback set here checks
                // connectivity when the viewer closes and, if the device is offline, pops the
                // modal and goes to the no-connection page without awaiting either step.
                if (_essentialsService.DeviceRuntimePlatform == enPlatform.iOS && isPdf)
                {
                    _fileBrowserService.PdfPageClosed = () =>
                    {
                        if (!_connectivityService.IsConnected)
                        {
                            _navigationService.PopModalAsync().SafeFireAndForget();
                            _connectivityService.NavigateToNoConnectionPage().SafeFireAndForget();
                        }
                    };

                    return _fileBrowserService.OpenPDF(localPath);
                }
                else
                    try
                    {
                        // All other files, and PDFs off iOS, are handed to the system launcher.
                        // The catch only covers exceptions thrown while starting the call.
                        return _essentialsService.OpenLauncher(new OpenFileRequest()
                            { File = new ReadOnlyFile(localPath) });
                    }
                    catch (Exception ex)
                    {
                        LogService.Log($"File did not open: {ex.Message}", nameof(OpenFile));
                        return Task.CompletedTask;
                    }
            }

            _commandsBusService.RaiseCommand(enCustomCommand.ShowMessageInfo,
                _translateExtensionService.Translate("PdfcontentLabel"));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Download and open downloaded file from URL
        /// </summary>
        public async Task<bool> DownloadAndOpenDocument(string url, string fileName, bool isPdf = false,
            bool ignoreAuthorization = false)
        {
            // Reuses DownloadAndSaveFile, so a file already present locally opens without a
            // download, and the server exception is discarded.
            var (downloaded, fullPath, _) = await DownloadAndSaveFile(url, fileName, ignoreAuthorization);

            if (downloaded)
                await OpenFile(fullPath, isPdf, url, fileName);

            // Reports only whether the download succeeded; whether the file then opened is not
            // reflected.
            return downloaded;
        }

        /// <summary>
        /// Take or select photo provider by Essentials library
        /// </summary>
        public async Task<Tuple<bool, FileData>> TakeOrSelectPhoto(bool isTakePhoto)
        {
            try
            {
                // Camera capture checks camera availability, while gallery selection needs the
                // Photos permission. Either gate failing returns (false, null) before any picker
                // is shown.
                if (isTakePhoto)
                {
                    if (CheckCameraVailability())
                        return new Tuple<bool, FileData>(false, null);
                }
                else
                {
                    if (await _permissionsService.CheckPermissions(enPermissions.Photos) !=
                        enPermissionStatus.Granted)
                    {
                        return new Tuple<bool, FileData>(false, null);
                    }
                }

                var photo = await (isTakePhoto ? _essentialsService.CapturePhotoAsync() : _essentialsService.PickPhotoAsync());
                // A null result means the user cancelled the capture or picker.
                if (photo == null) return new Tuple<bool, FileData>(false, null);

                var fileNameWithExtension = photo.FileName;

                // iOS camera captures are saved with a .jpeg extension; the same case is
                // downsampled further below.
                if (isTakePhoto && _essentialsService.DeviceRuntimePlatform == enPlatform.iOS)
                {
                    fileNameWithExtension = Path.ChangeExtension(fileNameWithExtension, ".jpeg");
                }

                // The photo is copied into the cache directory under its own file name, so a later
                // photo with the same name overwrites it.
                var newFilePath = Path.Combine(_essentialsService.CacheDirectory, fileNameWithExtension);
                
                long fileSize = 0;

                using (var stream = await photo.OpenReadAsync())
                using (var newStream = _fileSystemService.OpenWriteFileStream(newFilePath))
                    await stream.CopyToAsync(newStream);

                // The size is measured by reading back the written file, after both streams are
                // disposed so all bytes are flushed.
                fileSize = (await File.ReadAllBytesAsync(newFilePath)).Length;

                if (isTakePhoto && _essentialsService.DeviceRuntimePlatform == enPlatform.iOS)
                {
                    int widthOriginal = 0;
                    int heightOriginal = 0;

                    // The image service reports the original dimensions through a callback, and
                    // they are captured into these locals before the downsample call uses them.
                    await _imageService.LoadFile(newFilePath, option =>
                    {
                        widthOriginal = option.Item1;
                        heightOriginal = option.Item2;

                        LogService.Log(
                            $"ImageService.Instance.LoadFile: width:{widthOriginal}, height:{heightOriginal}",
                            string.Empty);
                    });

                    // Scales to 200 pixels wide and keeps the aspect ratio using integer math. For
                    // example, 4032x3024 becomes 200 x (200 x 3024 / 4032) = 200x150. If the width
                    // stays 0 the division throws, and the catch returns (false, null).
                    var imageArray = await _imageService.LoadFileAndDownsampleAsJPEG(
                        newFilePath,
                        200,
                        200 * heightOriginal /
                        widthOriginal);

                    // The downsampled JPEG overwrites the copied file in place, and the size is
                    // measured again so the returned FileData matches the smaller file.
                    await _fileSystemService.WriteAllBytesAsync(newFilePath, _imageService.ConvertStreamToByteArray(imageArray));
                    
                    fileSize = (await File.ReadAllBytesAsync(newFilePath)).Length;
                }
                
                return new Tuple<bool, FileData>(true, new FileData(fileNameWithExtension, newFilePath, fileSize));
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(TakeOrSelectPhoto));
                return new Tuple<bool, FileData>(false, null);
            }
        }

        /// <summary>
        /// Returns a local path, a remote URL or the placeholder image name for a typical or
        /// product. If both are given, the product result overrides the typical one.
        /// </summary>
        public string GetImageByExistedDocuments(Typical typical = null, Product product = null)
        {
            // Placeholder image name, returned when no document is found, when the result is
            // empty, or when an exception occurs before anything is resolved.
            const string businessImage = "pic_no_image_270px";
            var fullFileName = businessImage;

            try
            {
                #region Typical

                if (typical != null)
                {
                    Document document = null;

                    // Documents are searched in priority order: system SVG, then typical PNG, then
                    // system PNG. The first match wins.
                    if (document == null)
                        document = typical.Documents.FirstOrDefault(x => x.Type == enTypicalDocumentType.SystemSVG);

                    if (document == null)
                        document = typical.Documents.FirstOrDefault(x =>
                            x.Type == enTypicalDocumentType.TypicalPNG);

                    if (document == null)
                        document = typical.Documents.FirstOrDefault(x => x.Type == enTypicalDocumentType.SystemPNG);

                    if (document == null) return fullFileName;

                    // A document with no name keeps the placeholder name, which then goes through
                    // the same lookups below.
                    fullFileName = document.Name ?? fullFileName;

                    // Resolution order: a local file with that name, then an absolute http(s)
                    // external URL, then the media endpoint plus the external URL for SVGs, and
                    // otherwise the media endpoint plus the document name.
                    if (_fileSystemService.IsFileExists(fullFileName)) // load downloaded image by name
                    {
                        fullFileName = _fileSystemService.GetFullPathByName(fullFileName);
                    }
                    else if (!string.IsNullOrEmpty(document.ExternalUrl) && document.ExternalUrl.Contains("http"))
                    {
                        fullFileName = document.ExternalUrl;
                    }
                    else if (document.Type == enTypicalDocumentType.SystemSVG)
                    {
                        fullFileName = $"{GlobalSettings.MediaEndpoint}{document.ExternalUrl}";
                    }
                    else
                    {
                        fullFileName = $"{GlobalSettings.MediaEndpoint}{fullFileName}";
                    }
                }

                #endregion Typical

                #region Product

                if (product != null)
                {
                    // A product with no image URL returns whatever the typical branch resolved, or
                    // the placeholder.
                    if (string.IsNullOrWhiteSpace(product.PDP_URL))
                    {
                        return fullFileName;
                    }

                    // Check for BASE64
                    var fileName = product.PDP_URL.Contains("data:image/jpeg;base64,")
                        ? product.Name.Replace(" ", string.Empty)
                        : product.PDP_URL.Split('/').Last();

                    // Prefers the downloaded local copy and falls back to the raw URL or data URI,
                    // which the image view can load directly.
                    fullFileName = !_fileSystemService.IsFileExists(fileName)
                        ? product.PDP_URL
                        : _fileSystemService.GetFullPathByName(fileName);
                }

                #endregion Product
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(GetImageByExistedDocuments));
            }

            // Guards against an empty name coming from the product lookup.
            if (string.IsNullOrEmpty(fullFileName))
            {
                return businessImage;
            }

            return fullFileName;
        }

        /// <summary>
        /// Returns (success, document) once the user acts on the action sheet. Success is false on
        /// cancel, on any rejection, or when uploading to the parent fails.
        /// </summary>
        public async Task<Tuple<bool, LoadedDocument>> TakeSelectUploadFileUI(long documentSize,
            IEnumerable<string> fileNames, Guid? parentID)
        {
            // Permissions are checked before the sheet appears, so a user without them never sees
            // the choices.
            if (!await CheckStorageAndCameraPermissions())
                return new Tuple<bool, LoadedDocument>(false, null);

            var takeActions = new List<DialogAction>
            {
                new DialogAction
                {
                    Translation = _translateExtensionService.Translate("ej.buttons.mob_upload_file"),
                    Id = (int)enActionSheetType.SelectFile
                },
                new DialogAction
                {
                    Translation = _translateExtensionService.Translate("ej.buttons.mob_upload_photo"),
                    Id = (int)enActionSheetType.SelectPhoto
                },
                new DialogAction
                {
                    Translation = _translateExtensionService.Translate("ej.buttons.mob_take_photo"),
                    Id = (int)enActionSheetType.TakePhoto
                }
            };

            // The dialog reports back through callbacks, so this completion source turns the
            // user's eventual choice into the awaited result. TrySetResult is used so only the
            // first completion counts.
            var taskCompletionSource = new TaskCompletionSource<Tuple<bool, LoadedDocument>>();
            var inputSelectActionPopupInfo = new SelectActionPopupInfo
            {
                Actions = takeActions,
                InputAction = (int)enActionSheetType.SelectFile,
                OkText = _translateExtensionService.Translate("ej.buttons.mob_select"),
                CancelText = _translateExtensionService.Translate("ej.buttons.mob_cancel"),
                OkAction = async x =>
                {
                    try
                    {
                        // The selected item is expected to be one of the DialogAction entries
                        // above; an id that matches none of the three leaves the task uncompleted.
                        var actionID = (x as DialogAction).Id;
                        if (actionID == (int)enActionSheetType.TakePhoto)
                        {
                            taskCompletionSource.TrySetResult(await TakeOrSelectPhotoUI(true, documentSize, parentID));
                        }
                        else if (actionID == (int)enActionSheetType.SelectPhoto)
                        {
                            taskCompletionSource.TrySetResult(await TakeOrSelectPhotoUI(false, documentSize, parentID));
                        }
                        else if (actionID == (int)enActionSheetType.SelectFile)
                        {
                            taskCompletionSource.TrySetResult(await PickFileAsync(documentSize, parentID, fileNames));
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception in the chosen flow still completes the task with (false,
                        // null), so the awaiting caller is not left waiting.
                        LogService.Log(ex, string.Empty, nameof(TakeSelectUploadFileUI));
                        taskCompletionSource.TrySetResult(new Tuple<bool, LoadedDocument>(false, null));
                    }
                },
                CancelAction =  x =>
                {
                    taskCompletionSource.TrySetResult(new Tuple<bool, LoadedDocument>(false, null));
                    return Task.CompletedTask;
                }
            };

            // Opens the dialog, and the awaited task completes only when the OK or Cancel callback
            // runs.
            await _navigationService.Navigate("csSelectActionUserDialog", inputSelectActionPopupInfo, true);

            return await taskCompletionSource.Task;
        }

        #region Private Methods

        /// <summary>
        /// Shows the loader for the whole flow, and finally always hides it. The returned document
        /// is produced even when the upload fails, with the flag then set to false.
        /// </summary>
        private async Task<Tuple<bool, LoadedDocument>> TakeOrSelectPhotoUI(bool isTakePhoto, long documentSize,
            Guid? parentID)
        {
            try
            {
                _commandsBusService.RaiseCommand(enCustomCommand.ShowLoader, null);
                var result = await TakeOrSelectPhoto(isTakePhoto);
                if (!result.Item1)
                {
                    return new Tuple<bool, LoadedDocument>(false, null);
                }
                else
                {
                    // The single-file limit is checked first, then the combined limit using
                    // documentSize as the running total already attached.
                    if (CheckDataLength(result.Item2.FileSize))
                        return new Tuple<bool, LoadedDocument>(false, null);

                    if (CheckMaxDataLength(result.Item2.FileSize, documentSize))
                        return new Tuple<bool, LoadedDocument>(false, null);

                    var returnable = new LoadedDocument()
                    {
                        DocumentName = result.Item2.FileName,
                        FilePath = result.Item2.FilePath,
                        DocumentType = enDocumentType.Picture,
                        Size = result.Item2.FileSize,
                    };
                    // Without a parent the document is only prepared locally and counts as
                    // success; with a parent the result depends on the upload.
                    var postingResult = !parentID.HasValue || await PostDocument(result.Item2.FileName, result.Item2.FilePath, parentID.Value);
                    return new Tuple<bool, LoadedDocument>(postingResult, returnable);
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(TakeOrSelectPhotoUI));
                _commandsBusService.RaiseCommand(enCustomCommand.HideLoading, null);
                return new Tuple<bool, LoadedDocument>(false, null);
            }
            finally
            {
                _commandsBusService.RaiseCommand(enCustomCommand.HideLoader, null);
            }
        }

        /// <summary>
        /// On Android a custom file browser picks the file and applies the size limit itself; other
        /// platforms use the Essentials picker.
        /// </summary>
        private async Task<Tuple<bool, LoadedDocument>> PickFileAsync(long documentSize, Guid? parentID, IEnumerable<string> fileNames)
        {
            try
            {
                if (_essentialsService.DeviceRuntimePlatform == enPlatform.Android)
                {
                    var fileMetaData = await DependencyService.Instance.Get<IFileBrowserService>().OpenFile(CommonConstants.MaxDocumentSize);
                    if (fileMetaData != null)
                    {
                        // The Android browser returns metadata without a stream when the file was
                        // refused, so the size-limit message is shown here.
                        if(fileMetaData.Stream == null)
                        {
                            var messagePopupInfo = new MessagePopupInfo()
                            {
                                Title = _translateExtensionService.Translate("ej.create.mob_information"),
                                OkText = _translateExtensionService.Translate("csOK", true),
                                Message = _translateExtensionService.Translate("ej.create.mob_error_datalength"),
                            };

                            var view = DependencyService.Instance.Get<ITextContentPopupView>(
                                enDependencyFetchTarget.NewInstance, data: messagePopupInfo);
                            _commandsBusService.RaiseCommand(enCustomCommand.ShowTextPopup, view);

                            return new Tuple<bool, LoadedDocument>(false, null);
                        }

                        // The browser's oversize flag is passed on so the file is saved and then
                        // refused with the size message.
                        return await handleStreamSelection(fileMetaData.Stream, fileMetaData.Name, fileNames, documentSize, parentID, fileMetaData.IsDocumentHasUnSupportedSize);
                    }
                }
                else
                {
                    var fileData = await _essentialsService.PickFileAsync();
                    if (fileData == null) return new Tuple<bool, LoadedDocument>(false, null);

                    // The picker stream is disposed after handleStreamSelection has saved it.
                    using (var stream = await fileData.OpenReadAsync())
                        return await handleStreamSelection(stream, fileData.FileName, fileNames, documentSize, parentID);
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(PickFileAsync));
                _commandsBusService.RaiseCommand(enCustomCommand.HideLoading, null);
            }

            // Reached when the Android browser returns nothing, and after any exception.
            return new Tuple<bool, LoadedDocument>(false, null);
        }

        /// <summary>
        /// Rejects duplicate names, filters by extension, saves the stream, applies the size
        /// limits, and uploads when a parent is given. Each rejection shows a popup and returns
        /// (false, null).
        /// </summary>
        async Task<Tuple<bool, LoadedDocument>> handleStreamSelection(Stream stream, string selectedFileName, IEnumerable<string> fileNames, long documentSize, Guid? parentID, bool isBigDocument = false)
        {
            try
            {
                // A name already in the list, compared ignoring case, is refused outright instead
                // of being renamed.
                if (fileNames.Any(x => x.Equals(selectedFileName, StringComparison.OrdinalIgnoreCase)))
                {
                    var popupInfo = new MessagePopupInfo()
                    {
                        Title = _translateExtensionService.Translate("InfomationLabel"),
                        OkText = _translateExtensionService.Translate("csOK", true),
                        Message = _translateExtensionService.Translate("carina_document.error_duplication"),
                    };

                    var view = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, data: popupInfo);
                    _commandsBusService.RaiseCommand(enCustomCommand.ShowTextPopup, view);
                    return new Tuple<bool, LoadedDocument>(false, null);
                }

                selectedFileName = GetUniqueFileName(fileNames, selectedFileName);
                // The extension is taken without its dot, for example "pdf" from "Report.PDF"
                // after lower-casing in IsAllowedExtension.
                var extension = Path.GetExtension(selectedFileName).Replace(".", string.Empty);

                if (IsAllowedExtension(extension))
                {
                    // The stream is saved before the oversize check, so the file is written to
                    // storage even when it is then refused.
                    var savedFilePath = await _fileSystemService.SaveStream(stream, selectedFileName);
                    if (isBigDocument)
                    {
                        var popupInfo = new MessagePopupInfo()
                        {
                            Title = _translateExtensionService.Translate("ej.create.mob_information"),
                            OkText = _translateExtensionService.Translate("csOK", true),
                            Message = _translateExtensionService.Translate("ej.create.mob_error_datalength"),
                        };

                        var view = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, data: popupInfo);
                        _commandsBusService.RaiseCommand(enCustomCommand.ShowTextPopup, view);
                        return new Tuple<bool, LoadedDocument>(false, null);
                    }

                    // The size is measured from the saved file, because a picked stream may not
                    // report its length.
                    long fileSize = new FileInfo(savedFilePath).Length;
                    if (CheckDataLength(fileSize))
                        return new Tuple<bool, LoadedDocument>(false, null);

                    if (CheckMaxDataLength(fileSize, documentSize))
                        return new Tuple<bool, LoadedDocument>(false, null);

                    var returnable = new LoadedDocument()
                    {
                        DocumentName = selectedFileName,
                        FilePath = savedFilePath,
                        DocumentType = ProfessionalDocument.GetDocumentTypeByExtension(extension),
                        Size = fileSize,
                    };
                    
                    // Without a parent nothing is uploaded, and the result counts as success.
                    var postResult = !parentID.HasValue || await PostDocument(selectedFileName, savedFilePath, parentID.Value);
                    return new Tuple<bool, LoadedDocument>(postResult, returnable);
                }

                // Reached only for extensions not in the allowed list.
                var messagePopupInfo = new MessagePopupInfo()
                {
                    Title = _translateExtensionService.Translate("InfomationLabel"),
                    OkText = _translateExtensionService.Translate("csOK", true),
                    Message = _translateExtensionService.Translate("ExtentionLabel"),
                };

                var textContentPopupView = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, data: messagePopupInfo);
                _commandsBusService.RaiseCommand(enCustomCommand.ShowTextPopup, textContentPopupView);
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(PickFileAsync));
            }
            
            return new Tuple<bool, LoadedDocument>(false, null);
        }
        
        private static bool IsAllowedExtension(string extension)
        {
            // Lower-cases with the invariant culture and matches against the values of
            // CommonConstants.DocTypes, so any type group that lists the extension allows it.
            return CommonConstants.DocTypes.Values.Any(x => x.Contains(extension.ToLower(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Uploads the saved file's bytes as a new professional-service document with a fresh ID.
        /// It returns false and shows an error message on any failure.
        /// </summary>
        private async Task<bool> PostDocument(string fileName, string filePath, Guid parentID)
        {
            _commandsBusService.RaiseCommand(enCustomCommand.ShowLoader, null);

            try
            {
                var document = new ProfessionalDocument
                {
                    ID = Guid.NewGuid(),
                    Name = fileName,
                    FilePath = filePath,
                    UserEmailModifiedBy = _userService.Value.CurrentUser.FullName,
                    ProfessionalServiceId = parentID,
                    Content = await File.ReadAllBytesAsync(filePath)
                };

                var isPosted = await _professionalService.Value.PostDocument(document);

                if (!isPosted)
                {
                    // A rejected post is turned into an exception so it takes the same logging and
                    // error-popup path as a thrown failure.
                    throw new OperationCanceledException($"PostDocument failed for ProfService {parentID}");
                }

                return true;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(PostDocument));

                // The loader is hidden before the error popup appears. On success it stays visible
                // until the caller's finally hides it.
                _commandsBusService.RaiseCommand(enCustomCommand.HideLoader, null);
                var popupInfo = new MessagePopupInfo()
                {
                    Title = _translateExtensionService.Translate("details.error.title"),
                    Message = string.Format(CultureInfo.InvariantCulture, _translateExtensionService.Translate("details.error.message"), _translateExtensionService.Translate("details.error.argument_document")),
                    OkText = _translateExtensionService.Translate("csOK"),
                };

                _commandsBusService.RaiseCommand(enCustomCommand.ShowMessage, popupInfo);

                return false;
            }
        }
        
        #endregion
    }
}
