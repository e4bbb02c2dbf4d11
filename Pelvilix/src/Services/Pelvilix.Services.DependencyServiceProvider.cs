/*
 * Forwards registration and lookup to the Xamarin.Forms DependencyService. It translates the app's
 * own fetch-target enum into the Forms one, so callers never touch Forms types.
 */
using Xamarin.Forms;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    public class DependencyServiceProvider : IDependencyServiceProvider
    {
        #region Methods

        public T Get<T>(enDependencyFetchTarget fetchTarget = enDependencyFetchTarget.GlobalInstance) where T : class
        {
            // Any value other than GlobalInstance maps to NewInstance, so each such call gets a
            // fresh instance.
            return Xamarin.Forms.DependencyService.Get<T>(fetchTarget == enDependencyFetchTarget.GlobalInstance ? DependencyFetchTarget.GlobalInstance : DependencyFetchTarget.NewInstance);
        }

        public void Register<T>() where T : class
        {
            Xamarin.Forms.DependencyService.Register<T>();
        }

        public void RegisterSingleton<T>(T instance) where T : class
        {
            Xamarin.Forms.DependencyService.RegisterSingleton(instance);
        }

        void IDependencyServiceProvider.Register<T, TImpl>()
        {
            Xamarin.Forms.DependencyService.Register<T, TImpl>();
        }

        #endregion
    }
}
