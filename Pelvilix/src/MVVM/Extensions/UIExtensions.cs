/*
 * Extension methods that climb a Xamarin.Forms element's Parent chain, either to the root element
 * or to the farthest ancestor of a requested type.
 */
using Xamarin.Forms;
using Pelvilix.Enums;

namespace Pelvilix.MVVM.Extensions
{
    public static class UIExtensions
    {
        /// <summary>
        /// Recurses upward until an element has no Parent, so an element with no parent returns
        /// itself.
        /// </summary>
        public static object GetAnyLastParent(this Element view)
        {
            if (view.Parent == null) { return view; }

            if (view.Parent is Element parent)
            {
                return GetAnyLastParent(parent);
            }

            return null;
        }

        /// <summary>
        /// The farthest of the view's parents that is a T; null when none is.
        /// </summary>
        public static T GetLastParent<T>(this Element view) where T : Element
        {
            T lastParent = null;

            for (var parent = view.Parent; parent != null; parent = parent.Parent)
            {
                // Each match overwrites the previous one, so for Page > outer Grid > inner Grid >
                // Label asked for Grid, the outer Grid is returned.
                if (parent is T found)
                    lastParent = found;
            }

            return lastParent;
        }
    }
}
