using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// A plain box in BackgroundColor that stands for a piece of content while it loads.
    /// </summary>
    public class SkeletonView : BoxView
    {
    }
}
