// Stand-in for Xamarin.CommunityToolkit: namespaces of the toolkit that the app's files import
// without using a type of them. Each holds only a marker so that the imports resolve.
namespace Xamarin.CommunityToolkit.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.Effects
{
    internal static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.Interfaces
{
    internal static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.UI.Views.Options
{
    internal static class NamespaceMarker
    {
    }
}
