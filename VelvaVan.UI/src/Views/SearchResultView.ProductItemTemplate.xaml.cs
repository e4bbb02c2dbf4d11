/*
 * Builds the visual for one product row of the search results in code: a three-column grid holding
 * an image, a title and subtitle stack, and a checkbox. Each generated view takes a
 * ProductViewModel as its binding context. The row, the image frame and the text stack each get
 * their own tap recognizer. All three run the page's SelectedProductCommand with the product
 * itself as the parameter.
 */
using VelvaVan.UI.ViewModels;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchResultView : BaseApplicationPage<SearchResultViewModel>
    {
        #region -- Public properties --

        /// <summary>
        /// The factory form of DataTemplate has the list call CreateProductItem for each item it
        /// shows, so each item gets its own view tree.
        /// </summary>
        public static DataTemplate ProductItemTemplate { get; } = new DataTemplate(CreateProductItem);

        #endregion

        #region -- Private helpers --

        private static View CreateProductItem()
        {
            var itemTap = new TapGestureRecognizer();
            // The command lives on the page's SearchResultViewModel, not on the item, so the
            // binding walks up to the nearest ancestor whose binding context is that type; a plain
            // path would look for the command on ProductViewModel.
            itemTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(SearchResultViewModel.SelectedProductCommand), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(SearchResultViewModel))));
            // "." binds the parameter to the item's whole binding context, so the command receives
            // the ProductViewModel that was tapped.
            itemTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

            // The image and checkbox columns size to their content, and the star column gives the
            // text all remaining width.
            var root = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
            };
            root.SetBinding(AutomationIdProperty, nameof(ProductViewModel.AutomationId));
            root.SetBinding(VisualElement.IsVisibleProperty, nameof(ProductViewModel.IsVisible));
            root.GestureRecognizers.Add(itemTap);

            // The image and text carry their own recognizers with the same bindings, so a tap on
            // either also runs the command with the same product.
            var imageTap = new TapGestureRecognizer();
            imageTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(SearchResultViewModel.SelectedProductCommand), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(SearchResultViewModel))));
            imageTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

            // With no padding and clipping on, the AspectFill image fills the frame and any
            // overflow is cropped at its bounds.
            var imageFrame = new Frame { Padding = 0, HasShadow = false, IsClippedToBounds = true };
            imageFrame.SetBinding(AutomationIdProperty, nameof(ProductViewModel.AutomationId));
            imageFrame.GestureRecognizers.Add(imageTap);

            var image = new CachedImage { Aspect = Aspect.AspectFill };
            image.SetBinding(CachedImage.SourceProperty, nameof(ProductViewModel.Image));
            imageFrame.Content = image;

            var textTap = new TapGestureRecognizer();
            textTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(SearchResultViewModel.SelectedProductCommand), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(SearchResultViewModel))));
            textTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

            var textLayout = new StackLayout { VerticalOptions = LayoutOptions.Center };
            textLayout.SetBinding(AutomationIdProperty, nameof(ProductViewModel.AutomationId));
            textLayout.GestureRecognizers.Add(textTap);

            var titleLabel = new Label();
            titleLabel.SetBinding(AutomationIdProperty, nameof(ProductViewModel.AutomationId));
            titleLabel.SetBinding(Label.TextProperty, nameof(ProductViewModel.Title));

            var subTitleLabel = new Label();
            // The subtitle binds a separate automation id, while the title shares the row's id.
            subTitleLabel.SetBinding(AutomationIdProperty, nameof(ProductViewModel.SubTitleAutomationID));
            subTitleLabel.SetBinding(Label.TextProperty, nameof(ProductViewModel.SubTitle));

            textLayout.Children.Add(titleLabel);
            textLayout.Children.Add(subTitleLabel);

            var selectionBox = new CheckBox { VerticalOptions = LayoutOptions.Center };
            // CheckBox.IsChecked binds two-way by default, so toggling the box writes back to
            // IsSelected.
            selectionBox.SetBinding(CheckBox.IsCheckedProperty, nameof(ProductViewModel.IsSelected));

            // Each child goes into row 0 at column 0, 1 or 2, matching the column definitions
            // above.
            root.Children.Add(imageFrame, 0, 0);
            root.Children.Add(textLayout, 1, 0);
            root.Children.Add(selectionBox, 2, 0);

            return root;
        }

        #endregion
    }
}
