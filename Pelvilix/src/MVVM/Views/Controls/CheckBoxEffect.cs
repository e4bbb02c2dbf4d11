using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// A check box drawn in two colours: BackDefaultColor behind its mark, CheckedColor for the
    /// mark; its owner swaps them when IsChecked changes.
    /// </summary>
    public class CheckBoxEffect : View
    {
        #region Properties
        public bool IsChecked { get; set; }

        public Color BackDefaultColor { get; set; }

        public Color CheckedColor { get; set; }
        #endregion
    }
}
