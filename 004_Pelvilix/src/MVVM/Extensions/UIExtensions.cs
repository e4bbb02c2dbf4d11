using Xamarin.Forms;
using Pelvilix.Enums;

namespace Pelvilix.MVVM.Extensions
{
    public static class UIExtensions
    {
        public static object GetAnyLastParent(this Element view)
        {
            if (view.Parent == null) { return view.Parent; }

            if (view.Parent is Element parent)
            {
                return GetAnyLastParent(parent);
            }

            return null;
        }
    }
}
