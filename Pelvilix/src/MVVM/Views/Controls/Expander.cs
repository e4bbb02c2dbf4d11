namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// The toolkit's expander under the framework's name: Header always shown, Content while
    /// IsExpanded; a tap on the header switches it.
    /// </summary>
    public class Expander : Xamarin.CommunityToolkit.UI.Views.Expander
    {
    }
}
