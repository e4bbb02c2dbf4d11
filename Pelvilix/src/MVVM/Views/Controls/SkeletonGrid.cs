namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// A grid of skeleton views that stands for a page's layout while its content loads.
    /// </summary>
    public class SkeletonGrid : Xamarin.Forms.Grid
    {
    }
}
