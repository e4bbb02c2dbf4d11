// Stand-in for FFImageLoading: namespaces of the library (Svg.Forms, Transformations) that the app's
// files import without using a type of them. Each holds only a marker so that the imports resolve.
namespace FFImageLoading.Svg.Forms
{
    internal static class NamespaceMarker
    {
    }
}

namespace FFImageLoading.Transformations
{
    internal static class NamespaceMarker
    {
    }
}
