using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace VelvaVan.Tests.Pelvilix
{
    /// <summary>
    /// Gives Xamarin.Forms the platform services its DependencyService needs outside a device:
    /// only the assembly list is ever asked for.
    /// </summary>
    public class TestPlatform : DispatchProxy
    {
        private static readonly object _lock = new object();

        public static void Init()
        {
            lock (_lock)
            {
                try
                {
                    _ = Device.PlatformServices;
                }
                catch (InvalidOperationException)
                {
                    Device.PlatformServices = Create<IPlatformServices, TestPlatform>();
                }
            }
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            return targetMethod.Name == nameof(IPlatformServices.GetAssemblies) ? Array.Empty<Assembly>() : null;
        }
    }
}
