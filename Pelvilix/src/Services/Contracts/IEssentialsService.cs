/*
 * The read-only properties report device and app state, and ConnectivityChanged announces changes
 * to it. The Preferences pairs give one get and one set per value type. The ExecuteInMainThread
 * family runs work on the UI thread, with or without a result. Android-only members use object, so
 * callers cast to the platform types themselves.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Pelvilix.Data.Models.EventArgs;
using Pelvilix.Enums;
using Pelvilix.Models;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The device: platform, display, preferences, main thread, pickers and launchers.
    /// </summary>
    public interface IEssentialsService
    {
        event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        enPlatform DeviceRuntimePlatform { get; }

        string CacheDirectory { get; }

        double DisplayHeight { get; }

        double DisplayWidth { get; }

        double Density { get; }

        enDeviceIdiom DeviceIdiom { get; }

        VersionTracking VersionTracking { get; }

        DeviceDisplay DeviceDisplay { get; }

        DeviceInfo DeviceInfo { get; }

        AppInfo AppInfo { get; }

        enNetworkAccess NetworkAccess { get; }

        object AndroidCurrentActivity { get; }

        void ShowSettingsUI();

        void TerminateApplication();

        void StartVersionTracking();

        void AndroidStartActivity(object intent);

        Task<FileResult> CapturePhotoAsync();

        Task<enPermissionStatus> CheckAndRequestPermissions(enPermissions permissions);

        Task<TResult> ExecuteInMainThread<TResult>(Func<Task<TResult>> funcTask);

        Task ExecuteInMainThread(Func<Task> funcTask);

        /// <summary>
        /// Returns void, which gives the caller nothing to await. Use ExecuteInMainThreadAsync when
        /// the caller must wait for the action.
        /// </summary>
        void ExecuteInMainThread(Action action);

        Task ExecuteInMainThreadAsync(Action action);

        string GetFileContentTypeByPath(string filePath);

        Task OpenLauncher(OpenFileRequest openFileRequest);

        Task OpenLinkOnWebBrowser(string url, bool isExternal = false);

        Task<FileResult> PickFileAsync();

        Task<FileResult> PickPhotoAsync();

        /// <summary>
        /// The default's type picks the overload. For example, PreferencesGet(key, false) reads a
        /// bool, and a null default resolves to this string overload because the other two take
        /// value types.
        /// </summary>
        string PreferencesGet(string key, string defaultValue);

        bool PreferencesGet(string key, bool defaultValue);

        DateTime PreferencesGet(string key, DateTime defaultValue);

        void PreferencesSet(string key, string value);

        void PreferencesSet(string key, bool value);

        void PreferencesSet(string key, DateTime value);

        Task SendEmail(string to, string subject = null, string body = null, IList<string> attachmentsFilePaths = null);

        void OpenPhoneDialer(string phone);
    }
}
