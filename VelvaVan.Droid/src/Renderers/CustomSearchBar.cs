/*
 * Gives the native search box a drawable background, obtained through the current activity. It
 * then clears the background of an inner container so only that drawable shows.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using LinearLayout = Android.Widget.LinearLayout;
using View = Android.Views.View;
using VelvaVan.UI.Platform.Common.Droid.Renderers;
using AndroidX.Core.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Pelvilix.Services.Contracts;
using Pelvilix.Services;

namespace VelvaVan.Droid.Renderers
{
    public class CustomSearchBar : SearchBarRenderer
    {
        private readonly IEssentialsService _essentialsService;
        public CustomSearchBar(Context context) : base(context)
        {
            // Resolved once per renderer; the current activity is read from it on each element
            // change.
            _essentialsService = Pelvilix.Services.DependencyService.Instance.Get<IEssentialsService>();
        }

        protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
        {
            try
            {
                base.OnElementChanged(e);

                if (Control != null)
                {
                    // Next, the path first child, then its third child, then its second child is
                    // followed. If the native layout has a different shape, a cast yields null,
                    // the access throws and the catch logs it.
                    Control.Background = ContextCompat.GetDrawable((global::Android.App.Activity)_essentialsService.AndroidCurrentActivity, Resource.Drawable.searchView_background);

                    // Search bar input container background
                    (((Control.GetChildAt(0) as LinearLayout)
                    .GetChildAt(2) as LinearLayout)
                    .GetChildAt(1) as LinearLayout).Background = null;
                }
            }
            catch (System.Exception ex)
            {
                Pelvilix.Services.LogService.Log(ex);
            }
        }
    }
}
