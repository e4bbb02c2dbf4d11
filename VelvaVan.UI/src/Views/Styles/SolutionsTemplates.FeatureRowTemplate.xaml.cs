/*
 * Builds one feature row in code: a horizontal stack holding a 6 by 6 black square bullet beside a
 * label whose automation id and text bind to the row's data context. Font and style are looked up
 * by key, first in the owning dictionary and then in the application's resources.
 */
namespace VelvaVan.UI.Views.Styles {
    using Xamarin.Forms;

    public partial class SolutionsTemplates : global::Xamarin.Forms.ResourceDictionary {
        private sealed partial class ListViewJALLALIASwipeTemplate {
            
            internal sealed partial class FeatureRowTemplate {
                
                internal object[] parentValues;
                
                /// <summary>
                /// Searched first by FindResource; when null, lookup goes straight to application
                /// resources.
                /// </summary>
                internal SolutionsTemplates root;
                
                public FeatureRowTemplate() {
                }
                
                /// <summary>
                /// Each call builds new controls, so no row shares views with another.
                /// </summary>
                internal object LoadDataTemplate() {
                    StackLayout layout = new StackLayout {
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 8D
                    };
                    BoxView bullet = new BoxView {
                        Margin = new Thickness(0D, 6D, 0D, 0D),
                        BackgroundColor = Color.Black,
                        CornerRadius = new CornerRadius(0D),
                        HeightRequest = 6D,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        WidthRequest = 6D
                    };
                    layout.Children.Add(bullet);
                    Label title = new Label();
                    title.SetBinding(Element.AutomationIdProperty, "AutomationId");
                    // A missing key returns null, and casting null succeeds, so the property is
                    // set to null instead of throwing.
                    title.FontFamily = (string)FindResource("keyEltezaRoman");
                    title.LineHeight = 1.2D;
                    title.Style = (Style)FindResource("key14_18Label");
                    title.SetBinding(Label.TextProperty, "Title");
                    title.TextColor = Color.Black;
                    title.VerticalOptions = LayoutOptions.Start;
                    title.VerticalTextAlignment = TextAlignment.Start;
                    layout.Children.Add(title);
                    return layout;
                }
                
                private object FindResource(string key) {
                    if (root != null && root.TryGetValue(key, out object value)) {
                        return value;
                    }
                    // Only values from application resources pass through ForThisPlatform; values
                    // from root are returned as stored.
                    if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)) {
                        return ForThisPlatform(value);
                    }
                    // Reached when neither dictionary has the key or there is no current
                    // application.
                    return null;
                }
            }
        }
    }
}
