/*
 * Checks how DependencyService resolves a registered interface: a plain Get and the GlobalInstance
 * target give one shared object, the new-instance targets build others, and passing data builds an
 * object through the constructor that takes it, with the remaining parameter, ICommandsBus, filled
 * from the container. PopupContent has a parameterless constructor for plain builds and a
 * two-parameter one for builds with data.
 */
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Xunit;

namespace VelvaVan.Tests.Pelvilix
{
    public class DependencyServiceTests
    {
        public interface IPopupContent { }

        public class PopupContent : IPopupContent
        {
            public PopupContent() { }

            public PopupContent(MessagePopupInfo info, ICommandsBus commandsBus)
            {
                Info = info;
                CommandsBus = commandsBus;
            }

            public MessagePopupInfo Info { get; }

            public ICommandsBus CommandsBus { get; }
        }

        public DependencyServiceTests()
        {
            Host.PlatformServices.Start();
        }

        [Fact]
        public void GlobalInstanceIsSharedAndNewInstanceTargetsBuildAnotherEachCall()
        {
            var startUp = new StartUpApplication(new DependencyServiceProvider());
            var dependencyService = DependencyService.Instance;
            dependencyService.Register<IPopupContent, PopupContent>();

            var global = dependencyService.Get<IPopupContent>();

            Assert.Same(global, dependencyService.Get<IPopupContent>(enDependencyFetchTarget.GlobalInstance));
            Assert.NotSame(global, dependencyService.Get<IPopupContent>(enDependencyFetchTarget.NewInstance));
            Assert.NotSame(dependencyService.Get<IPopupContent>(enDependencyFetchTarget.NewInstanceForEachCall),
                dependencyService.Get<IPopupContent>(enDependencyFetchTarget.NewInstanceForEachCall));
        }

        [Fact]
        public void ConstructorArgumentsBuildANewInstanceWithTheRestInjected()
        {
            var startUp = new StartUpApplication(new DependencyServiceProvider());
            // The bus registered here is the one the last assert expects injected into
            // PopupContent.
            startUp.RegisterCustomCommand<enCommand>();
            var dependencyService = DependencyService.Instance;
            dependencyService.Register<IPopupContent, PopupContent>();
            var info = new MessagePopupInfo { Message = "m" };

            // With the GlobalInstance target and info passed positionally, the object built holds
            // that same info.
            var first = (PopupContent)dependencyService.Get<IPopupContent>(enDependencyFetchTarget.GlobalInstance, info);
            // The same info passed by name under NewInstance gives a different object.
            var second = (PopupContent)dependencyService.Get<IPopupContent>(enDependencyFetchTarget.NewInstance, data: info);

            Assert.Same(info, first.Info);
            Assert.NotSame(first, second);
            Assert.Same(dependencyService.Get<ICommandsBus>(), first.CommandsBus);
        }
    }
}
