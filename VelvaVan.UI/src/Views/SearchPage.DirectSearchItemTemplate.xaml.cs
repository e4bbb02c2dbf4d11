/*
 * Builds a data template producing a horizontal, gap-free stack that lists its binding context's
 * Items through a selector found by resource key.
 */
using VelvaVan.Core.Constants;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchPage : BaseApplicationPage<ViewModels.SearchViewModel>, IGuidedSearchView
    {
        private DataTemplate CreateDirectSearchItemSelectionTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    AutomationId = AutomationIDs.csDirectSearchItemSelection,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0d,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                object selector;
                // Page resources are checked first, and the application dictionary only when the
                // key is absent there and an application exists.
                if (!Resources.TryGetValue("keyDataTemplateSelector", out selector) && Application.Current != null)
                {
                    Application.Current.Resources.TryGetValue("keyDataTemplateSelector", out selector);
                }

                // A missing key or a value that is not a selector leaves the selector null here.
                BindableLayout.SetItemTemplateSelector(layout, selector as DataTemplateSelector);
                // Binds relative to each instance's binding context, which must expose Items.
                layout.SetBinding(BindableLayout.ItemsSourceProperty, nameof(OptionItemsViewModel.Items));

                return layout;
            });
        }
    }
}
