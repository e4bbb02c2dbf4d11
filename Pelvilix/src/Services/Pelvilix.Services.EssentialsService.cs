using System;
using System.Linq;
using System.Threading.Tasks;
#if __ANDROID__
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
#endif
using Xamarin.Essentials;
using Xamarin.Forms;
using Pelvilix.Data.Models.EventArgs;
using Pelvilix.Enums;
using Pelvilix.Models;
using Pelvilix.Services.Contracts;
using EssentialsFileResult = Xamarin.Essentials.FileResult;
using AppInfo = Pelvilix.Models.AppInfo;
using ConnectivityChangedEventArgs = Pelvilix.Data.Models.EventArgs.ConnectivityChangedEventArgs;
using DeviceDisplay = Pelvilix.Models.DeviceDisplay;
using DeviceInfo = Pelvilix.Models.DeviceInfo;
using FileResult = Pelvilix.Models.FileResult;
using MainDisplayInfo = Pelvilix.Models.MainDisplayInfo;
using OpenFileRequest = Pelvilix.Models.OpenFileRequest;
using ReadOnlyFile = Xamarin.Essentials.ReadOnlyFile;
using VersionTracking = Pelvilix.Models.VersionTracking;

namespace Pelvilix.Services
{
    public class EssentialsService : IEssentialsService
    {
        public EssentialsService()
        {
            // Subscribes to the static Essentials event and never unsubscribes, so each instance
            // stays referenced by it for the life of the process.
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }
        #region Fields

        private readonly object _objectLock = new object();

        #endregion

        #region Events

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                // Add and remove share one lock so concurrent subscriptions cannot lose a handler
                // during the delegate combine.
                lock (_objectLock)
                {
                    _ConnectivityChangedHandler += value;
                }
            }
            remove
            {
                lock (_objectLock)
                {
                    if (_ConnectivityChangedHandler != null)
                    {
                        _ConnectivityChangedHandler -= value;
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        private EventHandler<ConnectivityChangedEventArgs> _ConnectivityChangedHandler;
        /// <summary>
        /// Raised by Essentials possibly off the main thread; subscribers get the same sender and a
        /// converted NetworkAccess value.
        /// </summary>
        private void Connectivity_ConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
        {
            _ConnectivityChangedHandler?.Invoke(sender, new ConnectivityChangedEventArgs(ConvertFromXamarinEssentialsNetworkAccess(e.NetworkAccess)));
        }
        #endregion
        #region Properties

        public enPlatform DeviceRuntimePlatform
        {
            get
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    return enPlatform.iOS;
                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    return enPlatform.Android;
                }
                else if (Device.RuntimePlatform == Device.macOS)
                {
                    return enPlatform.macOS;
                }
                else if (Device.RuntimePlatform == Device.UWP)
                {
                    return enPlatform.UWP;
                }
                else
                {
                    return enPlatform.Unknown;
                }
            }
        }

        public string CacheDirectory => FileSystem.CacheDirectory;

        /// <summary>
        /// Read once when the instance is created and divided by density to give device-independent
        /// units, e.g. 2400 px at density 3 gives 800; later rotation is not reflected.
        /// </summary>
        public double DisplayHeight { get; } = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Height / Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;

        public double DisplayWidth { get; } = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Width / Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;

        /// <summary>
        /// Captured once at construction, unlike DeviceDisplay which reads fresh values on every
        /// access.
        /// </summary>
        public double Density { get; } = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;

        public enDeviceIdiom DeviceIdiom
        {
            get
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    return enDeviceIdiom.Phone;
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    return enDeviceIdiom.Tablet;
                }
                else
                {
                    return enDeviceIdiom.None;
                }
            }
        }

        /// <summary>
        /// Builds a new snapshot on each access; StartVersionTracking has to have run first for the
        /// Essentials values to be meaningful.
        /// </summary>
        public VersionTracking VersionTracking => new VersionTracking(
                    Xamarin.Essentials.VersionTracking.IsFirstLaunchForCurrentBuild,
                        Xamarin.Essentials.VersionTracking.BuildHistory,
                            Xamarin.Essentials.VersionTracking.CurrentBuild,
                                Xamarin.Essentials.VersionTracking.CurrentVersion,
                                    Xamarin.Essentials.VersionTracking.FirstInstalledBuild,
                                        Xamarin.Essentials.VersionTracking.FirstInstalledVersion,
                                            Xamarin.Essentials.VersionTracking.IsFirstLaunchEver,
                                                Xamarin.Essentials.VersionTracking.IsFirstLaunchForCurrentVersion,
                                                    Xamarin.Essentials.VersionTracking.PreviousBuild,
                                                        Xamarin.Essentials.VersionTracking.PreviousVersion,
                                                            Xamarin.Essentials.VersionTracking.VersionHistory);

        /// <summary>
        /// Width and height here are raw pixels, not divided by density as in DisplayWidth and
        /// DisplayHeight.
        /// </summary>
        public DeviceDisplay DeviceDisplay => new DeviceDisplay(new MainDisplayInfo(Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density,
                                                                        Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Width,
                                                                            Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Height,
                                                                                ConvertEssentialsDeviceOrientation(Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Orientation)));

        public DeviceInfo DeviceInfo => new DeviceInfo(ConvertEssentialsDeviceType(Xamarin.Essentials.DeviceInfo.DeviceType),
                                            DeviceIdiom,
                                               Xamarin.Essentials.DeviceInfo.Manufacturer,
                                                   Xamarin.Essentials.DeviceInfo.Model,
                                                       Xamarin.Essentials.DeviceInfo.Name,
                                                            DeviceRuntimePlatform,
                                                                Xamarin.Essentials.DeviceInfo.VersionString);

        public AppInfo AppInfo => new AppInfo(Xamarin.Essentials.AppInfo.Name,
                                  Xamarin.Essentials.AppInfo.PackageName,
                                     Xamarin.Essentials.AppInfo.BuildString,
                                         Xamarin.Essentials.AppInfo.VersionString);

        public enNetworkAccess NetworkAccess => ConvertFromXamarinEssentialsNetworkAccess(Connectivity.NetworkAccess);

        /// <summary>
        /// returns platform object and need casting; null where the app runs on no Android activity.
        /// </summary>
#if __ANDROID__
        public object AndroidCurrentActivity => Platform.CurrentActivity;
#else
        public object AndroidCurrentActivity => null;
#endif

        #endregion

        #region Methods

        public void ShowSettingsUI()
        {
            Xamarin.Essentials.AppInfo.ShowSettingsUI();
        }
        public void TerminateApplication()
        {
#if __ANDROID__
            Platform.CurrentActivity?.FinishAffinity();
#else
            System.Diagnostics.Process.GetCurrentProcess().CloseMainWindow();
#endif
        }

        public void StartVersionTracking()
        {
            Xamarin.Essentials.VersionTracking.Track();
        }

        public void AndroidStartActivity(object intent)
        {
#if __ANDROID__
            // Throws InvalidCastException when the argument is not an Android Intent.
            Platform.AppContext.StartActivity((Intent)intent);
#endif
        }

        public async Task<FileResult> CapturePhotoAsync()
        {
            // Essentials returns null when the user cancels, and the conversion passes that null
            // through.
            EssentialsFileResult fileResult = await MediaPicker.CapturePhotoAsync();
            return ConvertEssentialsFileResult(fileResult);
        }

        /// <summary>
        /// Checks first and prompts only when not already granted, so no dialog appears for a
        /// granted permission. An enum value with no case leaves the default status, which is not
        /// Granted, so it goes to the request switch, matches nothing there either and is reported
        /// through the same conversion.
        /// </summary>
        public async Task<enPermissionStatus> CheckAndRequestPermissions(enPermissions permissions)
        {
            PermissionStatus permissionStatus = default;

            switch (permissions)
            {
                case enPermissions.Camera:
                    permissionStatus = await Permissions.CheckStatusAsync<Permissions.Camera>();
                    break;

                case enPermissions.Photos:
                    permissionStatus = await Permissions.CheckStatusAsync<Permissions.Photos>();
                    break;

                case enPermissions.StorageRead:
                    permissionStatus = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
                    break;

                case enPermissions.StorageWrite:
                    permissionStatus = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
                    break;
            }

            if (permissionStatus != PermissionStatus.Granted)
            {
                switch (permissions)
                {
                    case enPermissions.Camera:
                        permissionStatus = await Permissions.RequestAsync<Permissions.Camera>();
                        break;

                    case enPermissions.Photos:
                        permissionStatus = await Permissions.RequestAsync<Permissions.Photos>();
                        break;

                    case enPermissions.StorageRead:
                        permissionStatus = await Permissions.RequestAsync<Permissions.StorageRead>();
                        break;

                    case enPermissions.StorageWrite:
                        permissionStatus = await Permissions.RequestAsync<Permissions.StorageWrite>();
                        break;
                }

                return ConvertEssentialsPermmsionStatusToEnPermissionStatus(permissionStatus);
            }
            else
            {
                return ConvertEssentialsPermmsionStatusToEnPermissionStatus(permissionStatus);
            }
        }

        /// <summary>
        /// Runs inline when already on the main thread so no extra dispatch is queued; otherwise
        /// the returned task completes after the function's own task finishes on the main thread.
        /// </summary>
        public Task<TResult> ExecuteInMainThread<TResult>(Func<Task<TResult>> funcTask)
        {
            if (!MainThread.IsMainThread)
            {
                return MainThread.InvokeOnMainThreadAsync(funcTask);
            }
            else
            {
                return funcTask();
            }
        }
        public Task ExecuteInMainThread(Func<Task> funcTask)
        {
            if (!MainThread.IsMainThread)
            {
                return MainThread.InvokeOnMainThreadAsync(funcTask);
            }
            else
            {
                return funcTask();
            }
        }

        /// <summary>
        /// Off the main thread this only queues the action and returns at once, so the caller
        /// cannot observe completion or exceptions.
        /// </summary>
        public void ExecuteInMainThread(Action action)
        {
            if (MainThread.IsMainThread)
            {
                action();
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(action);
            }
        }
        /// <summary>
        /// Unlike the void overload, the returned task completes only after the action has run,
        /// whichever thread called.
        /// </summary>
        public Task ExecuteInMainThreadAsync(Action action)
        {
            if (MainThread.IsMainThread)
            {
                action();
                return Task.CompletedTask;
            }
            else
            {
                return MainThread.InvokeOnMainThreadAsync(action);
            }
        }
        public string GetFileContentTypeByPath(string filePath)
        {
            // Content type is derived from the file path by Essentials; the file itself is not
            // opened here.
            return new ReadOnlyFile(filePath).ContentType;
        }
        /// <summary>
        /// Launch Default App Depend on Content Type.
        /// Image => Gallery
        /// Video => Gallery
        /// PDF => PDF Reader
        /// Powerpoint => Powerpoint
        /// </summary>
        /// <param name="openFileRequest"></param>
        /// <returns></returns>
        public Task OpenLauncher(OpenFileRequest openFileRequest)
        {
            // Only the path of the request is forwarded; the system picks the app to open it by
            // content type.
            return Launcher.OpenAsync(new Xamarin.Essentials.OpenFileRequest()
            {
                File = new ReadOnlyFile(openFileRequest.File.Path)
            });
        }

        public Task OpenLinkOnWebBrowser(string url, bool isExternal = false)
        {
            // Form-sheet flag and control colour are presentation hints that apply only where the
            // platform supports them; isExternal forces the external browser instead of the
            // system-preferred in-app view.
            return Browser.OpenAsync(url, new BrowserLaunchOptions()
            {
                Flags = BrowserLaunchFlags.PresentAsFormSheet,
                PreferredControlColor = System.Drawing.Color.FromArgb(208, 2, 27),
                LaunchMode = isExternal ? BrowserLaunchMode.External : BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Default
            });
        }
        public async Task<FileResult> PickFileAsync()
        {
            // Returns null when the user cancels picking.
            EssentialsFileResult fileResult = await FilePicker.PickAsync();
            return ConvertEssentialsFileResult(fileResult);
        }
        public async Task<FileResult> PickPhotoAsync()
        {
            EssentialsFileResult fileResult = await MediaPicker.PickPhotoAsync();
            return ConvertEssentialsFileResult(fileResult);
        }
        public string PreferencesGet(string key, string defaultValue)
        {
            return Preferences.Get(key, defaultValue);
        }
        public bool PreferencesGet(string key, bool defaultValue)
        {
            return Preferences.Get(key, defaultValue);
        }
        public DateTime PreferencesGet(string key, DateTime defaultValue)
        {
            return Preferences.Get(key, defaultValue);
        }
        public void PreferencesSet(string key, string value)
        {
            Preferences.Set(key, value);
        }
        public void PreferencesSet(string key, bool value)
        {
            Preferences.Set(key, value);
        }
        public void PreferencesSet(string key, DateTime value)
        {
            Preferences.Set(key, value);
        }

        /// <summary>
        /// Only one recipient is supported. Null paths in the attachment list are skipped; a null
        /// or empty list means no attachments.
        /// </summary>
        public Task SendEmail(string to, string subject = null, string body = null, System.Collections.Generic.IList<string> attachmentsFilePaths = null)
        {
            EmailMessage emailMessage = new EmailMessage
            {
                To = new System.Collections.Generic.List<string> { to },
                Subject = subject,
                Body = body,
            };

            if (attachmentsFilePaths != null && attachmentsFilePaths.Any())
            {
                emailMessage.Attachments = attachmentsFilePaths
                    .Where(x => x != null)
                    .Select(x => new EmailAttachment(x))
                        .ToList();
            }

            return Email.ComposeAsync(emailMessage);
        }

        public void OpenPhoneDialer(string phone)
        {
            Xamarin.Essentials.PhoneDialer.Open(phone);
        }

#if __ANDROID__
        /// <summary>
        /// Static lifecycle hooks meant to be called from the Android activity; arguments are typed
        /// object and cast, so wrong types throw InvalidCastException.
        /// </summary>
        public static void AndroidInit(object activity, object savedInstanceState)
        {
            Platform.Init((Activity)activity, (Bundle)savedInstanceState);
        }

        public static void AndroidOnResume(object activity)
        {
            Platform.OnResume((Activity)activity);
        }

        public static void AndroidOnNewIntent(object intent)
        {
            Platform.OnNewIntent((Intent)intent);
        }

        /// <summary>
        /// Must be forwarded from the activity or Permissions.RequestAsync never gets its result.
        /// </summary>
        public static void AndroidOnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
#endif
        #endregion
        #region Helpers
        private Pelvilix.Enums.enNetworkAccess ConvertFromXamarinEssentialsNetworkAccess(Xamarin.Essentials.NetworkAccess networkAccess)
        {
            switch (networkAccess)
            {
                case Xamarin.Essentials.NetworkAccess.None:
                    return Pelvilix.Enums.enNetworkAccess.None;
                case Xamarin.Essentials.NetworkAccess.ConstrainedInternet:
                    return Pelvilix.Enums.enNetworkAccess.ConstrainedInternet;
                case Xamarin.Essentials.NetworkAccess.Internet:
                    return Pelvilix.Enums.enNetworkAccess.Internet;
                case Xamarin.Essentials.NetworkAccess.Local:
                    return Pelvilix.Enums.enNetworkAccess.Local;
                case Xamarin.Essentials.NetworkAccess.Unknown:
                    return Pelvilix.Enums.enNetworkAccess.Unknown;
                // Values this mapping does not list fall back to Unknown rather than throwing.
                default:
                    return Pelvilix.Enums.enNetworkAccess.Unknown;
            }
        }

        private enPermissionStatus ConvertEssentialsPermmsionStatusToEnPermissionStatus(PermissionStatus permissionStatus)
        {
            switch (permissionStatus)
            {
                case PermissionStatus.Unknown:
                    return enPermissionStatus.Unknown;

                case PermissionStatus.Granted:
                    return enPermissionStatus.Granted;

                case PermissionStatus.Restricted:
                    return enPermissionStatus.Restricted;

                case PermissionStatus.Denied:
                    return enPermissionStatus.Denied;

                case PermissionStatus.Disabled:
                    return enPermissionStatus.Disabled;

                // Statuses without a counterpart map to Unknown.
                default:
                    return enPermissionStatus.Unknown;
            }
        }

        private enOrientation ConvertEssentialsDeviceOrientation(DisplayOrientation displayOrientation)
        {
            switch (displayOrientation)
            {
                case DisplayOrientation.Landscape:
                    return enOrientation.Landscape;

                case DisplayOrientation.Portrait:
                    return enOrientation.Portrait;

                // Anything other than Landscape or Portrait, including Essentials' Unknown, maps
                // to Unknown.
                default:
                    return enOrientation.Unknown;
            }
        }

        private enDeviceType ConvertEssentialsDeviceType(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Physical:
                    return enDeviceType.Physical;

                case DeviceType.Virtual:
                    return enDeviceType.Virtual;

                default:
                    return enDeviceType.Unknown;
            }
        }

        private FileResult ConvertEssentialsFileResult(EssentialsFileResult file)
        {
            // Null in gives null out; the stream opener is passed as a delegate so the file is
            // read only when the caller opens it.
            return file == null ? null : new FileResult(file.FileName, file.FullPath, file.ContentType, file.OpenReadAsync);
        }

        #endregion
    }
}
