/*
 * Lets the app choose its own implementations for the framework's slots before start-up finishes.
 * These slots cover the HTTP route mapping, commands, settings, translations, storage,
 * synchronization, analytics and cookies. The generic constraints bind most slots to their
 * contract, so a type that doesn't implement it fails at compile time.
 */
namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The framework's services that the app chooses at start-up; each call returns the
    /// collection, so they chain.
    /// </summary>
    public interface IStartUpServicesCollection
    {
        IStartUpServicesCollection RegisterMappingProvider<T>() where T : class, IHttpApiMappingProvider;

        /// <summary>
        /// Unconstrained, unlike most registrations here, so any type compiles as the custom
        /// command type.
        /// </summary>
        IStartUpServicesCollection RegisterCustomCommand<TCustomCommand>();

        /// <summary>
        /// Only a class constraint applies, so nothing here checks that T is a commands handler.
        /// </summary>
        IStartUpServicesCollection RegisterCommandsHandlerService<T>() where T : class;

        IStartUpServicesCollection RegisterDataMigrationService<T>() where T : class, IDataMigrationService;

        IStartUpServicesCollection RegisterSettingsService<TService, TImplementation>() where TService : class, ISettingsService where TImplementation : class, TService;

        IStartUpServicesCollection RegisterTranslationsService<TService, TImplementation>() where TService : class where TImplementation : class, TService;

        /// <summary>
        /// The message box is off unless true is passed.
        /// </summary>
        IStartUpServicesCollection ConfigureLogUIProvider(bool isShowMessageBoxWhenExceptionLogged = false);

        /// <summary>
        /// No argument carries TDbContext, so both type arguments must be written out at the call.
        /// </summary>
        IStartUpServicesCollection RegisterDbContextProvider<TProvider, TDbContext>() where TProvider : class, IDbContextProvider<TDbContext>;

        IStartUpServicesCollection RegisterLocalStorageProvider<T>() where T : class, ILocalStorageProvider;

        IStartUpServicesCollection RegisterSynchronizationService<T>() where T : class, ISynchronizationService;

        IStartUpServicesCollection AddAppCenterAnalyticsServiceProvider(string appCenterKey);

        IStartUpServicesCollection RegisterCookiesServicesProvider<T>() where T : class, ICookieServiceProvider;
    }
}
