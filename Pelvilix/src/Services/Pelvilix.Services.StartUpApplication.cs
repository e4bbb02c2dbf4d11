using System;
using Pelvilix.MVVM.Extensions;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// Sets up the dependency container and the framework's services that the app chooses; Start
    /// runs once everything is registered.
    /// </summary>
    public class StartUpApplication : IStartUpServicesCollection
    {
        #region Fields

        private readonly IDependencyService _dependencyService;
        private Type _commandsHandlerServiceType;
        private Type _settingsServiceType;
        private Type _translationsServiceType;
        private bool? _isShowMessageBoxWhenExceptionLogged;

        #endregion

        #region Constructors

        /// <summary>
        /// Registers the framework's own services; the app's choices follow through the Register
        /// calls.
        /// </summary>
        public StartUpApplication(IDependencyServiceProvider dependencyServiceProvider)
        {
            _dependencyService = new DependencyService(dependencyServiceProvider);
            _dependencyService.Register<IConnectivityService, ConnectivityService>();
            _dependencyService.Register<IEssentialsService, EssentialsService>();
            _dependencyService.Register<IHttpRequestsConfigurationService, HttpRequestsConfigurationService>();
            _dependencyService.Register<IWebService, WebService>();
            _dependencyService.Register<ICacheService, CacheService>();
            _dependencyService.Register<IDomainEntitiesService, DomainEntitiesService>();
            _dependencyService.Register<IFileSystemService, FileSystemService>();
            _dependencyService.Register<IFileBrowserService, FileBrowserService>();
            _dependencyService.Register<ICookieService, CookieService>();
            _dependencyService.Register<IImageService, ImageService>();
            _dependencyService.Register<INavigationService, NavigationService>();
        }

        #endregion

        #region Methods

        public IStartUpServicesCollection RegisterMappingProvider<T>() where T : class, IHttpApiMappingProvider
        {
            _dependencyService.Register<IHttpApiMappingProvider, T>();
            return this;
        }

        /// <summary>
        /// One bus serves both the typed and the untyped contract, so every subscriber sees every
        /// command.
        /// </summary>
        public IStartUpServicesCollection RegisterCustomCommand<TCustomCommand>()
        {
            var commandsBus = new CommandsBus<TCustomCommand>();
            _dependencyService.Register<ICommandsBus<TCustomCommand>>(commandsBus);
            _dependencyService.Register<ICommandsBus>(commandsBus);
            return this;
        }

        public IStartUpServicesCollection RegisterCommandsHandlerService<T>() where T : class
        {
            _dependencyService.Register<T>();
            _commandsHandlerServiceType = typeof(T);
            return this;
        }

        public IStartUpServicesCollection RegisterDataMigrationService<T>() where T : class, IDataMigrationService
        {
            _dependencyService.Register<IDataMigrationService, T>();
            return this;
        }

        public IStartUpServicesCollection RegisterSettingsService<TService, TImplementation>() where TService : class, ISettingsService where TImplementation : class, TService
        {
            _dependencyService.Register<TService, TImplementation>();
            _settingsServiceType = typeof(TService);
            return this;
        }

        /// <summary>
        /// TranslateExtension, which reads the translations service, stands behind
        /// ITranslateExtensionService.
        /// </summary>
        public IStartUpServicesCollection RegisterTranslationsService<TService, TImplementation>() where TService : class where TImplementation : class, TService
        {
            _dependencyService.Register<TService, TImplementation>();
            _dependencyService.Register<ITranslateExtensionService, TranslateExtension>();
            _translationsServiceType = typeof(TService);
            return this;
        }

        public IStartUpServicesCollection ConfigureLogUIProvider(bool isShowMessageBoxWhenExceptionLogged = false)
        {
            _isShowMessageBoxWhenExceptionLogged = isShowMessageBoxWhenExceptionLogged;
            return this;
        }

        public IStartUpServicesCollection RegisterDbContextProvider<TProvider, TDbContext>() where TProvider : class, IDbContextProvider<TDbContext>
        {
            _dependencyService.Register<IDbContextProvider<TDbContext>, TProvider>();
            return this;
        }

        public IStartUpServicesCollection RegisterLocalStorageProvider<T>() where T : class, ILocalStorageProvider
        {
            _dependencyService.Register<ILocalStorageProvider, T>();
            return this;
        }

        public IStartUpServicesCollection RegisterSynchronizationService<T>() where T : class, ISynchronizationService
        {
            _dependencyService.Register<ISynchronizationService, T>();
            return this;
        }

        /// <summary>
        /// The analytics service itself is not part of this build, so the key is not used; the
        /// local file the log is kept in is.
        /// </summary>
        public IStartUpServicesCollection AddAppCenterAnalyticsServiceProvider(string appCenterKey)
        {
            _dependencyService.Register<IAnalyticsServiceFileProvider>(new AnalyticsServiceFileProvider());
            return this;
        }

        public IStartUpServicesCollection RegisterCookiesServicesProvider<T>() where T : class, ICookieServiceProvider
        {
            _dependencyService.Register<ICookieServiceProvider, T>();
            return this;
        }

        /// <summary>
        /// The settings service becomes the one shared instance behind both its own contract and
        /// ISettingsService, the translations service likewise behind ITranslationProvider, which
        /// TranslateExtension reads; the commands handler service is created now, so it listens on
        /// the bus from the start.
        /// </summary>
        public void Start()
        {
            if (_settingsServiceType != null)
                _dependencyService.Register((ISettingsService)_dependencyService.Get(_settingsServiceType));

            if (_translationsServiceType != null)
                _dependencyService.Register((ITranslationProvider)_dependencyService.Get(_translationsServiceType));

            if (_isShowMessageBoxWhenExceptionLogged.HasValue)
                LogService.SetUIProvider(new LogServiceUIProvider(_isShowMessageBoxWhenExceptionLogged.Value, _dependencyService.Get<IEssentialsService>()));

            if (_commandsHandlerServiceType != null)
                _dependencyService.Get(_commandsHandlerServiceType);
        }

        #endregion
    }
}
