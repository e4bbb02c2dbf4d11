using System;
using Pelvilix.Enums;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The app's dependency container.
    /// </summary>
    public interface IDependencyService
    {
        /// <summary>
        /// Gets an instance of T. Constructor arguments in data always build a new instance from
        /// them, whatever the fetch target; null when T is not registered.
        /// </summary>
        T Get<T>(enDependencyFetchTarget fetchTarget = enDependencyFetchTarget.GlobalInstance, params object[] data) where T : class;

        object Get(Type type, enDependencyFetchTarget fetchTarget = enDependencyFetchTarget.GlobalInstance, params object[] data);

        /// <summary>
        /// The object last registered under the route, or null.
        /// </summary>
        object Get(string route);

        void Register<T>() where T : class;

        /// <summary>
        /// Registers the instance as the shared instance of T.
        /// </summary>
        void Register<T>(T instance) where T : class;

        void Register<T, TImpl>() where T : class where TImpl : class, T;

        void Register(Type type);

        /// <summary>
        /// Registers an object under a route, replacing the one registered before.
        /// </summary>
        void Register(string route, object instance);
    }
}
