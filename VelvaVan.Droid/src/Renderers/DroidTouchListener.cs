/*
 * Keeps a view's parent from intercepting touches during a gesture. It lets the parent intercept
 * again when both the raw and the masked action have the Up bit set, as in Up (1) or Cancel (3).
 */
using System;
using IOnTouchListener = Android.Views.View.IOnTouchListener;

namespace VelvaVan.Droid.Renderers
{
    public class DroidTouchListener : Java.Lang.Object, IOnTouchListener
    {
        public bool OnTouch(Android.Views.View v, Android.Views.MotionEvent e)
        {
            v.Parent?.RequestDisallowInterceptTouchEvent(true);

            var hasUpFlag = (e.Action & global::Android.Views.MotionEventActions.Up) > 0;
            var hasUpMaskedFlag = (e.ActionMasked & global::Android.Views.MotionEventActions.Up) > 0;

            if (hasUpFlag && hasUpMaskedFlag)
                v.Parent?.RequestDisallowInterceptTouchEvent(false);

            // Returning false lets the view still handle the event itself.
            return false;
        }
    }
}
