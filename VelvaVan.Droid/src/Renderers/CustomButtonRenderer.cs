/*
 * Renders Xamarin.Forms buttons on Android with their text shown as written, not in the upper case
 * that Android button styles apply by default.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using VelvaVan.UI.Platform.Common.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Resource;


namespace VelvaVan.Droid.Renderers
{
    public class CustomButtonRenderer : ButtonRenderer
    {
        public CustomButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            // The native button can be absent, and then nothing is changed.
            if (Control is not null)
            {
                Control.SetAllCaps(false);
            }
        }
    }
}
