/*
 * Gives derived domain services the framework services and the commands bus. Each service sits
 * behind a Lazy made by Resolve, so the container is asked only when a property is first read. The
 * constructor is the exception: it reads the commands bus at once and subscribes to its
 * CommandExecuted event. From then on, every command raised on the bus reaches the virtual
 * handler, which does nothing unless a subclass overrides it.
 */
using System;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// Base of the app's domain services: the framework services, each resolved on first use so
    /// that services may refer to one another, and the commands bus, heard from the start.
    /// </summary>
    public class BaseService<TCustomCommand>
    {
        #region Services

        protected IWebService _webService { get => __webService.Value; }
        /// <summary>
        /// Field initializers run before the constructor body, so every Lazy, the commands bus one
        /// included, already exists when the constructor reads it.
        /// </summary>
        private readonly Lazy<IWebService> __webService = Resolve<IWebService>();
        protected IDomainEntitiesService _domainEntitiesService { get => __domainEntitiesService.Value; }
        private readonly Lazy<IDomainEntitiesService> __domainEntitiesService = Resolve<IDomainEntitiesService>();
        protected ICommandsBus<TCustomCommand> _commandsBusService { get => __commandsBusService.Value; }
        private readonly Lazy<ICommandsBus<TCustomCommand>> __commandsBusService = Resolve<ICommandsBus<TCustomCommand>>();
        protected ISynchronizationService _synchronizationService { get => __synchronizationService.Value; }
        private readonly Lazy<ISynchronizationService> __synchronizationService = Resolve<ISynchronizationService>();
        protected ICacheService _cacheService { get => __cacheService.Value; }
        private readonly Lazy<ICacheService> __cacheService = Resolve<ICacheService>();
        protected ITranslateExtensionService _translateExtensionService { get => __translateExtensionService.Value; }
        private readonly Lazy<ITranslateExtensionService> __translateExtensionService = Resolve<ITranslateExtensionService>();
        protected IEssentialsService _essentialsService { get => __essentialsService.Value; }
        private readonly Lazy<IEssentialsService> __essentialsService = Resolve<IEssentialsService>();
        protected INavigationService _navigationService { get => __navigationService.Value; }
        private readonly Lazy<INavigationService> __navigationService = Resolve<INavigationService>();
        protected IConnectivityService _connectivityService { get => __connectivityService.Value; }
        private readonly Lazy<IConnectivityService> __connectivityService = Resolve<IConnectivityService>();
        protected IImageService _imageService { get => __imageService.Value; }
        private readonly Lazy<IImageService> __imageService = Resolve<IImageService>();
        protected ISettingsService _settingsService { get => __settingsService.Value; }
        private readonly Lazy<ISettingsService> __settingsService = Resolve<ISettingsService>();
        protected ITranslationsService _translationsService { get => __translationsService.Value; }
        private readonly Lazy<ITranslationsService> __translationsService = Resolve<ITranslationsService>();

        #endregion

        #region Constructors

        public BaseService()
        {
            // Reading the property here forces the commands bus to be resolved during
            // construction, so the container must already supply it when any derived service is
            // created. No unsubscribe happens in this class, so the bus keeps a reference to this
            // service for as long as the bus lives.
            _commandsBusService.CommandExecuted += CommandsBusCommandExecutedProtected;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs on the thread that raised the command. customCommand is default for built-in
        /// commands and holds the app's own command when command is CustomCommandRaised.
        /// </summary>
        protected virtual void CommandsBusCommandExecutedProtected(enCommand command, TCustomCommand customCommand, object param)
        {
        }

        /// <summary>
        /// Static so that the field initializers can call it. The container is read only when Value
        /// is first taken, and with the default Lazy mode the factory runs once even if two threads
        /// read the property together.
        /// </summary>
        private static Lazy<T> Resolve<T>() where T : class
        {
            return new Lazy<T>(() => DependencyService.Instance.Get<T>());
        }

        #endregion
    }
}
