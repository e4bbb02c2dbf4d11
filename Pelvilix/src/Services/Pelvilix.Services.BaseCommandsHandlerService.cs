/*
 * The constructor subscribes to the generic bus, so a handler reacts to commands as soon as it
 * exists. A LogOut command starts LogOut without awaiting it. LogOut awaits the overridable hook
 * and then raises LogoutSuccess on the same bus. The other services are resolved lazily on first
 * use, so they only need to be registered before a subclass touches them.
 */
using System;
using System.Threading.Tasks;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// The app-wide listener of the commands bus, created at start-up: it runs the app's logout on
    /// LogOut and raises LogoutSuccess once that is done.
    /// </summary>
    public class BaseCommandsHandlerService<TCustomCommand>
    {
        #region Services

        protected IEssentialsService _essentialsService { get => __essentialsService.Value; }
        /// <summary>
        /// Lazy defers DependencyService resolution until a subclass first reads the protected
        /// property, not at construction.
        /// </summary>
        private readonly Lazy<IEssentialsService> __essentialsService = new Lazy<IEssentialsService>(() => DependencyService.Instance.Get<IEssentialsService>());
        protected INavigationService _navigationService { get => __navigationService.Value; }
        private readonly Lazy<INavigationService> __navigationService = new Lazy<INavigationService>(() => DependencyService.Instance.Get<INavigationService>());
        protected IDomainEntitiesService _domainEntitiesService { get => __domainEntitiesService.Value; }
        private readonly Lazy<IDomainEntitiesService> __domainEntitiesService = new Lazy<IDomainEntitiesService>(() => DependencyService.Instance.Get<IDomainEntitiesService>());
        protected readonly ICommandsBus<TCustomCommand> _commandsBusService;

        #endregion

        #region Constructors

        public BaseCommandsHandlerService()
        {
            // The bus is resolved eagerly, unlike the other services. It must be registered before
            // construction, because a null result throws on the subscription below.
            _commandsBusService = DependencyService.Instance.Get<ICommandsBus<TCustomCommand>>();
            _commandsBusService.CommandExecuted += CommandsBusService_CommandExecuted;
        }

        #endregion

        #region Methods

        /// <summary>
        /// An override must call base to keep the LogOut handling.
        /// </summary>
        protected virtual void CommandsBusService_CommandExecuted(enCommand command, TCustomCommand customCommand, object param)
        {
            // Fire-and-forget keeps the bus's event dispatch from waiting on the logout; failures
            // go to SafeFireAndForget.
            if (command == enCommand.LogOut)
                LogOut().SafeFireAndForget();
        }

        /// <summary>
        /// The default hook completes at once, so without an override LogoutSuccess follows LogOut
        /// immediately.
        /// </summary>
        protected virtual Task OnLogOutCommandProtected()
        {
            return Task.CompletedTask;
        }

        private async Task LogOut()
        {
            await OnLogOutCommandProtected();
            // Runs only after the hook's task completes. If the hook throws, LogoutSuccess is
            // never raised.
            _commandsBusService.RaiseCommand(enCommand.LogoutSuccess);
        }

        #endregion
    }
}
