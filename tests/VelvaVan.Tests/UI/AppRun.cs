using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Host;
using Microsoft.Data.Sqlite;
using Pelvilix.MVVM.Extensions;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using VelvaVan.Standard.Models.App.Enums;
using Xamarin.Essentials;
using Xamarin.Forms;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.Tests.UI
{
    /// <summary>
    /// The real App started by the host on a fresh local store and fresh preferences, against the
    /// backend stand-in brought back to its seed (and arranged by the test) in this process. What an
    /// earlier App left behind in the process is put back as a new process would have it: no
    /// earlier App listens to the network, which is on unless the test says otherwise, and no
    /// translation is loaded yet. Dispose stops the App's page, takes its shell routes and
    /// translations away as the end of its process would, and deletes its folder.
    /// </summary>
    public sealed class AppRun : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), $"velvavan-{Guid.NewGuid()}");
        private readonly string _previousDataFolder = FileSystem.AppDataDirectory;
        private readonly string _previousCacheFolder = FileSystem.CacheDirectory;

        private AppRun(Action<Backend.State> arrange, Func<Application> createApp, bool isOnline)
        {
            Backend.Server.Start();
            Backend.Server.Reset();
            arrange?.Invoke(Backend.Server.State);

            FileSystem.AppDataDirectory = Path.Combine(_folder, "files");
            FileSystem.CacheDirectory = Path.Combine(_folder, "cache");
            typeof(Connectivity).GetField(nameof(Connectivity.ConnectivityChanged), BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            ForgetTranslations();
            Connectivity.NetworkAccess = isOnline ? NetworkAccess.Internet : NetworkAccess.None;

            Screen = Screen.Start(createApp);

            // The translate extension takes its translations service once a process: it is this
            // App's, so that its texts follow this App's language changes.
            var provider = typeof(TranslateExtension).GetField("_TranslationProvider", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            provider.GetType().GetField("_value", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(provider, DependencyService.Instance.Get<ITranslationProvider>());
        }

        /// <summary>
        /// The host's screen of the App: Read, WaitFor, Do, Tap, Type, Pick, Back, Link, SetOnline.
        /// </summary>
        public Screen Screen { get; }

        /// <summary>
        /// Starts the App (the real one unless another is made) once the backend's state is
        /// arranged, on a phone that is online unless told otherwise.
        /// </summary>
        public static AppRun Start(Action<Backend.State> arrange = null, Func<Application> createApp = null, bool isOnline = true)
        {
            return new AppRun(arrange, createApp, isOnline);
        }

        /// <summary>
        /// Runs a step of the App on its main thread and waits until it settles.
        /// </summary>
        public T Invoke<T>(Func<T> function)
        {
            var result = Screen.Platform.Invoke(function);
            Screen.Settle();
            return result;
        }

        private static void ForgetTranslations()
        {
            var translations = typeof(BaseTranslationsService<enCustomCommand>);
            ((IDictionary)translations.GetField("_translations", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            translations.GetField("_currentCultureInfo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            ((IDictionary)typeof(TranslateExtension).GetField("_memoryCache", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
        }

        public void Dispose()
        {
            Screen.Platform.Invoke(() => Screen.App.MainPage = new ContentPage());
            Screen.Settle();
            // Emptied as a new process has it: routes taken out one by one would come back in
            // another order, and the shell's matching of a route depends on that order.
            typeof(Routing).GetMethod("Clear", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

            ForgetTranslations();
            SqliteConnection.ClearAllPools();
            FileSystem.AppDataDirectory = _previousDataFolder;
            FileSystem.CacheDirectory = _previousCacheFolder;
            try
            {
                Directory.Delete(_folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
