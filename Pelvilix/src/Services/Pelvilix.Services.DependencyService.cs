/*
 * Builds and hands out the app's services. Get sends a request one of three ways: arguments given
 * build a new instance with them, a registered implementation without a parameterless constructor
 * is built here (shared or new), and anything else goes to the provider's generic Get. The
 * register methods record the implementation type and register it with the provider too, and
 * SetImplementationType drops any shared instance built here so the next Get builds the new type.
 * CreateInstance also serves Xamarin.Forms through DependencyResolver and calls Get for each
 * constructor parameter it cannot fill from the arguments.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using Xamarin.Forms.Internals;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// The app's dependency container. Registrations and shared instances live in the provider;
    /// this class builds the instances, filling their constructors with the given arguments first
    /// and then with registered services, and keeps the objects registered by route. The provider
    /// (Xamarin.Forms) builds only with a parameterless constructor, so a registered type without
    /// one is built here and its shared instance kept here.
    /// </summary>
    public class DependencyService : IDependencyService
    {
        #region Fields

        /// <summary>
        /// The provider's members are generic, so Get and Register(Type) close these over a runtime
        /// type.
        /// </summary>
        private static readonly MethodInfo _providerGetMethod = typeof(IDependencyServiceProvider).GetMethod(nameof(IDependencyServiceProvider.Get));
        /// <summary>
        /// Picks the Register overload with one type argument, not the one taking the service and
        /// its implementation.
        /// </summary>
        private static readonly MethodInfo _providerRegisterMethod = typeof(IDependencyServiceProvider).GetMethods()
            .First(x => x.Name == nameof(IDependencyServiceProvider.Register) && x.GetGenericArguments().Length == 1);

        private readonly IDependencyServiceProvider _dependencyServiceProvider;
        /// <summary>
        /// Maps each registered service type to the type to build; a type registered alone maps to
        /// itself.
        /// </summary>
        private readonly ConcurrentDictionary<Type, Type> _implementations = new ConcurrentDictionary<Type, Type>();
        private readonly ConcurrentDictionary<string, object> _routes = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// Holds only the shared instances built here, for implementations without a parameterless
        /// constructor.
        /// </summary>
        private readonly ConcurrentDictionary<Type, object> _globalInstances = new ConcurrentDictionary<Type, object>();

        #endregion

        #region Constructors

        /// <summary>
        /// The newest container becomes Instance; the Xamarin.Forms resolver is pointed at it.
        /// </summary>
        public DependencyService(IDependencyServiceProvider dependencyServiceProvider)
        {
            _dependencyServiceProvider = dependencyServiceProvider;
            Instance = this;
            // Xamarin.Forms now builds the types it resolves through CreateInstance, with this
            // container's services.
            DependencyResolver.ResolveUsing((type, args) => CreateInstance(type, args));
        }

        #endregion

        #region Properties

        public static IDependencyService Instance { get; private set; }

        #endregion

        #region Methods

        public T Get<T>(enDependencyFetchTarget fetchTarget = enDependencyFetchTarget.GlobalInstance, params object[] data) where T : class
        {
            return Get(typeof(T), fetchTarget, data) as T;
        }

        public object Get(Type type, enDependencyFetchTarget fetchTarget = enDependencyFetchTarget.GlobalInstance, params object[] data)
        {
            // With arguments the instance is always new and fetchTarget is not used.
            if (data != null && data.Length > 0)
                return CreateInstance(GetImplementationType(type), data);

            // Such a type is left out of the provider path, which can only build with a
            // parameterless constructor.
            if (_implementations.TryGetValue(type, out var implementation) && implementation.GetConstructor(Type.EmptyTypes) == null)
                return fetchTarget == enDependencyFetchTarget.GlobalInstance ? GetGlobalInstance(type, implementation) : CreateInstance(implementation, null);

            return _providerGetMethod.MakeGenericMethod(type).Invoke(_dependencyServiceProvider, new object[] { fetchTarget });
        }

        public object Get(string route)
        {
            return _routes.TryGetValue(route, out var instance) ? instance : null;
        }

        public void Register<T>() where T : class
        {
            Register(typeof(T));
        }

        public void Register<T>(T instance) where T : class
        {
            // Removing the mapping sends later Gets for T to the provider, which holds this
            // singleton; a shared instance built earlier is dropped too.
            _implementations.TryRemove(typeof(T), out _);
            _globalInstances.TryRemove(typeof(T), out _);
            _dependencyServiceProvider.RegisterSingleton(instance);
        }

        public void Register<T, TImpl>() where T : class where TImpl : class, T
        {
            SetImplementationType(typeof(T), typeof(TImpl));
            _dependencyServiceProvider.Register<T, TImpl>();
        }

        public void Register(Type type)
        {
            SetImplementationType(type, type);
            _providerRegisterMethod.MakeGenericMethod(type).Invoke(_dependencyServiceProvider, null);
        }

        public void Register(string route, object instance)
        {
            _routes[route] = instance;
        }

        private Type GetImplementationType(Type type)
        {
            return _implementations.TryGetValue(type, out var implementation) ? implementation : type;
        }

        private void SetImplementationType(Type type, Type implementation)
        {
            _implementations[type] = implementation;
            // A shared instance of the old implementation would otherwise keep being returned.
            _globalInstances.TryRemove(type, out _);
        }

        /// <summary>
        /// Built once; an instance that cannot be built yet (null) is tried again on the next call.
        /// </summary>
        private object GetGlobalInstance(Type type, Type implementation)
        {
            // The lock keeps two callers from each building an instance of the same type.
            lock (_globalInstances)
            {
                if (!_globalInstances.TryGetValue(type, out var instance) && (instance = CreateInstance(implementation, null)) != null)
                    _globalInstances[type] = instance;

                return instance;
            }
        }

        /// <summary>
        /// Takes the constructor with the most parameters that can all be filled: the arguments in
        /// their order, then registered services, then default values. Null when none can.
        /// </summary>
        private object CreateInstance(Type type, object[] args)
        {
            args = args ?? Array.Empty<object>();

            if (type.IsAbstract || type.IsInterface)
                return null;

            // Longest first, so a type with constructors (IFoo) and (IFoo, IBar) uses the second
            // when IBar can be filled.
            foreach (var constructor in type.GetConstructors().OrderByDescending(x => x.GetParameters().Length))
            {
                var parameters = constructor.GetParameters();
                // A constructor with fewer parameters than arguments cannot take them all.
                if (parameters.Length < args.Length)
                    continue;

                var values = new object[parameters.Length];
                var isFilled = true;
                for (int i = 0; i < parameters.Length && isFilled; i++)
                {
                    var parameterType = parameters[i].ParameterType;
                    if (i < args.Length)
                    {
                        values[i] = args[i];
                        // A null argument fits any reference type; otherwise the argument must be
                        // of the parameter's type, as arguments are matched by position only.
                        isFilled = args[i] == null ? !parameterType.IsValueType : parameterType.IsInstanceOfType(args[i]);
                    }
                    else
                    {
                        // Value types and strings are never taken from the container; they can
                        // only come from a default value.
                        values[i] = parameterType.IsValueType || parameterType == typeof(string) ? null : Get(parameterType);
                        // For a parameter int retries = 3, values[i] is null here and becomes 3.
                        if (values[i] == null && parameters[i].HasDefaultValue)
                            values[i] = parameters[i].DefaultValue;
                        // A parameter whose default is null still counts as filled, because
                        // HasDefaultValue is true.
                        isFilled = values[i] != null || parameters[i].HasDefaultValue;
                    }
                }

                if (isFilled)
                    return constructor.Invoke(values);
            }

            // Reached when the type has no public constructor whose parameters can all be filled.
            return null;
        }

        #endregion
    }
}
