using Pelvilix.Enums;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Store behind DependencyService: it keeps the registrations and the shared instances.
    /// </summary>
    public interface IDependencyServiceProvider
    {
        T Get<T>(enDependencyFetchTarget fetchTarget = enDependencyFetchTarget.GlobalInstance) where T : class;

        void Register<T>() where T : class;

        void Register<T, TImpl>() where T : class where TImpl : class, T;

        void RegisterSingleton<T>(T instance) where T : class;
    }
}
