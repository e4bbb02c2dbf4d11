/*
 * Styles the native multi-line text box for a CustomEditor. It makes the text scroll inside its
 * own bounds and keeps parent views from taking its touches. It also draws a rounded border in the
 * editor's BorderColor, with inner padding. All setup runs once when the element is attached, and
 * any exception is logged instead of thrown.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using VelvaVan.Core;
using VelvaVan.UI.Platform.Common.Droid.Renderers;
using VelvaVan.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Text;
using Xamarin.Forms.PlatformConfiguration;
using IOnTouchListener = Android.Views.View.IOnTouchListener;
using VelvaVan.UI.Util;

namespace VelvaVan.Droid.Renderers
{
    public class CustomEditorRenderer : EditorRenderer
    {
        public CustomEditorRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            try
            {
                base.OnElementChanged(e);

                CustomEditor customEditor = Element as CustomEditor;

                if (Control != null)
                {
                    FormsEditText control = (FormsEditText)Control;
                    control.OverScrollMode = OverScrollMode.Always;
                    control.ScrollBarStyle = ScrollbarStyles.InsideInset;

                    // The listener stops parents such as a scrolling page from intercepting drags,
                    // so the text itself can scroll.
                    control.SetOnTouchListener(new DroidTouchListener());
                    Control.VerticalScrollBarEnabled = true;
                    Control.MovementMethod = ScrollingMovementMethod.Instance;
                    Control.ScrollBarStyle = ScrollbarStyles.InsideInset;
                    // An empty attribute list gives a styled-attribute array, and the scrollbars
                    // are set up from it. The array is recycled right after and must not be read
                    // once recycled.
                    TypedArray a = Control.Context.Theme.ObtainStyledAttributes(new int[0]);
                    InitializeScrollbars(a);
                    a.Recycle();

                    // 16 density-independent units in pixels: at density 2.0 this is 32 px on
                    // every side.
                    var padding = (int)(16f * Context.Resources.DisplayMetrics.Density);
                    Control?.SetPadding(padding, padding, padding, padding);
                    Control?.SetBackgroundColor(Android.Graphics.Color.Transparent);

                    // Needs Element to be a CustomEditor; otherwise the catch logs the failure and
                    // no border is drawn.
                    GradientDrawable shape = new GradientDrawable(GradientDrawable.Orientation.BlTr, new int[] { customEditor.BorderColor.ToAndroid(), customEditor.BorderColor.ToAndroid() });
                    shape.SetColor(global::Android.Resource.Color.Transparent);

                    shape.SetCornerRadius(4f);
                    // The stroke is 2 px wide and the corners have a radius of 4 px.
                    shape.SetStroke(2, customEditor.BorderColor.ToAndroid());

                    Control.SetBackground(shape);

                }

            }
            catch (Exception ex)
            {
                Pelvilix.Services.LogService.Log(ex);
            }
        }
    }
}
