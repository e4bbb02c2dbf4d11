/*
 * Builds one item row: a horizontal stack holding a small black square marker and a label whose
 * AutomationId and Title are bound to the row's binding context. The label's font, style and
 * colour come by key through FindStaticResource. That method checks this dictionary first and the
 * application's resources second, so a local entry wins over an application entry with the same
 * key.
 */
#nullable enable
namespace __XamlGeneratedCode__
{
    public partial class __Typef2c8f911c3ca4d2698ed7eb16d26c362 : global::Xamarin.Forms.ResourceDictionary
    {
        private global::System.Object LoadDataTemplate()
        {
            var parentView = new global::Xamarin.Forms.StackLayout();
            parentView.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
            parentView.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, 8D);
            var bulletView = new global::Xamarin.Forms.BoxView();
            bulletView.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0.0, 6.0, 0.0, 0.0));
            bulletView.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Black);
            // A corner radius of 0 keeps the 6x6 marker square rather than round.
            bulletView.SetValue(global::Xamarin.Forms.BoxView.CornerRadiusProperty, new global::Xamarin.Forms.CornerRadiusTypeConverter().ConvertFromInvariantString("0"));
            bulletView.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 6D);
            bulletView.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            bulletView.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            bulletView.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 6D);
            parentView.Children.Add(bulletView);
            var titleLabel = new global::Xamarin.Forms.Label();
            // These bindings name no source, so they resolve against whatever binding context the
            // row receives; nameof ties the paths to BaseViewModel's property names.
            titleLabel.SetBinding(global::Xamarin.Forms.Element.AutomationIdProperty, new global::Xamarin.Forms.Binding(nameof(global::Pelvilix.MVVM.ViewModels.BaseViewModel.AutomationId)));
            // The cast throws if the resource under this key is not a string.
            titleLabel.FontFamily = (string)FindStaticResource("keyEltezaRoman");
            titleLabel.SetValue(global::Xamarin.Forms.Label.LineHeightProperty, 1.2D);
            // FontFamily and LineHeight are set directly on the label, so they override any values
            // this style sets for the same properties.
            titleLabel.Style = (global::Xamarin.Forms.Style)FindStaticResource("key14_18Label");
            titleLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding(nameof(global::Pelvilix.MVVM.ViewModels.BaseViewModel.Title)));
            titleLabel.TextColor = (global::Xamarin.Forms.Color)FindStaticResource("keyFilterColor");
            titleLabel.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            titleLabel.SetValue(global::Xamarin.Forms.Label.VerticalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Start"));
            parentView.Children.Add(titleLabel);
            return parentView;
        }

        /// <summary>
        /// Looks the key up in this dictionary, then in Application.Current.Resources, and throws
        /// if neither has it.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (TryGetValue(key, out object value))
            {
                return value;
            }

            // When there is no current application or it has no resources, the lookup skips to the
            // exception below.
            var application = global::Xamarin.Forms.Application.Current;
            if (application != null && application.Resources != null && application.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            throw new global::System.Collections.Generic.KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
#nullable disable
