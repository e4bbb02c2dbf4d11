/*
 * Adjusts the native single-line text field for a CustomEntry. On attach it clears the default
 * underline background, removes vertical padding and tints the field with the entry's BorderColor.
 * Later, when IsFitWidth is on, each change of text, maximum width or renderer measures the text
 * with the native paint. It then sets WidthRequest, capped at MaximiumWidth. Exceptions in both
 * steps are logged, not thrown.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Content.Res;
using AndroidX.Core.Content;
using VelvaVan.Droid.Renderers;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;
using VelvaVan.UI.Platform.Common.Droid.Renderers;
using Pelvilix;
using VelvaVan.UI.Views;

namespace VelvaVan.Droid.Renderers
{
    public class CustomEntryRenderer : Pelvilix.CustomEntryRenderer
    {
        public CustomEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            try
            {
                base.OnElementChanged(e);

                CustomEntry customEntry = Element as CustomEntry;


                // Nothing is styled when the native view is absent or the element is being
                // detached (NewElement null).
                if (Control is null || e.NewElement is null)
                {
                    return;
                }

                if (Control is not null)
                {
                    // Remove underline
                    Control?.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
                    Control.SetPadding(Control.PaddingLeft, 0, Control.PaddingRight, 0);

                    // BlendModeColorFilter exists from API level 29; older levels fall back to a
                    // tint list of the same single color.
                    if ((int)Build.VERSION.SdkInt >= 29)
                    {
                        Control.Background.SetColorFilter(new BlendModeColorFilter(customEntry.BorderColor.ToAndroid(), BlendMode.SrcAtop));

                    }
                    else
                    {
                        Control.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(customEntry.BorderColor.ToAndroid());
                    }
                }
            
            
            }
            catch (System.Exception ex)
            {
                Pelvilix.Services.LogService.Log(ex);
            }
        }


        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                base.OnElementPropertyChanged(sender, e);
                // When IsFitWidth is set and a positive maximum is given, the width is set to the
                // maximum first, on each change that measures again, before the text is measured.
                double maxWidth = (Element as CustomEntry).MaximiumWidth;
                if (maxWidth > 0 && (Element as CustomEntry).IsFitWidth
                    && (e.PropertyName == Entry.TextProperty.PropertyName
                        || e.PropertyName == CustomEntry.MaximiumWidthProperty.PropertyName
                        || e.PropertyName == "Renderer"))
                {
                    Element.WidthRequest = maxWidth;
                }

                CustomEntry customEntry = (CustomEntry)Element;

                // "Renderer" is the property name Xamarin.Forms raises when a renderer is
                // attached, so the width is also fitted on first display.
                if (e.PropertyName == Entry.TextProperty.PropertyName
                    ||
                    e.PropertyName == CustomEntry.MaximiumWidthProperty.PropertyName
                    ||
                    e.PropertyName == "Renderer")
                {

                    // Without IsFitWidth the WidthRequest is left untouched.
                    if (!(Element as CustomEntry).IsFitWidth)
                    {
                        return;
                    }

                    // Bounds are in pixels. Dividing by the scaled density and adding the
                    // horizontal padding gives the request. Example: text 150 px wide at scaled
                    // density 3 gives 50, and paddings of 10 and 10 bring it to 70. With a maximum
                    // of 60 the request becomes 60.
                    Rect bounds = new Rect();
                    // Null or empty text is measured as two spaces instead.
                    string txt = string.IsNullOrEmpty(Element.Text) ? "  " : Element.Text;

                    Control.Paint.GetTextBounds(txt, 0, txt.Length, bounds);
                    double width = (double)bounds.Width() / (double)Android.Content.Res.Resources.System.DisplayMetrics.ScaledDensity
                                    + Control.PaddingRight + Control.PaddingLeft;




                    // A maximum of zero leaves the measured width uncapped.
                    if (width > maxWidth && maxWidth != 0)
                    {
                        width = maxWidth;
                    }

                    Element.WidthRequest = width;
                }
            }
            catch (System.Exception ex)
            {
                // LogException event to capture the exception messages
                Pelvilix.Services.LogService.Log(ex);
            }
        }

    }
}
