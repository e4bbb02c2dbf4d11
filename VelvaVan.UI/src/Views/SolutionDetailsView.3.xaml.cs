/*
 * Builds a scrollable details page in code, with every label, image, list and button bound by
 * property name to SolutionDetailsViewModel. Visibility of the secondary products section and of
 * both download buttons follows boolean flags on the view model. When the page appears it sets
 * IsBusy to false on ParentPage, if there is one.
 */
using VelvaVan.UI.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    public partial class SolutionDetailsView : BaseModalPage<SolutionDetailsViewModel>
    {
        #region Constructor
        /// <summary>
        /// The layout is built once at construction; the bindings carry only paths, so they resolve
        /// against whatever BindingContext the page holds later.
        /// </summary>
        public SolutionDetailsView()
        {
            BuildLayout();
        }
        #endregion

        #region Layout
        private void BuildLayout()
        {
            var subTitleLabel = new Label();
            // nameof keeps each binding path in step with the view model property, so renaming a
            // property updates the path instead of silently breaking the binding.
            subTitleLabel.SetBinding(Label.TextProperty, nameof(SolutionDetailsViewModel.SubTitle));

            var descriptionLabel = new Label();
            descriptionLabel.SetBinding(Label.TextProperty, nameof(SolutionDetailsViewModel.Description));

            var solutionImage = new Image();
            solutionImage.SetBinding(Image.SourceProperty, nameof(SolutionDetailsViewModel.Image));

            var subDescriptionLabel = new Label();
            subDescriptionLabel.SetBinding(Label.TextProperty, nameof(SolutionDetailsViewModel.SubDescription));

            var secondaryProductsList = new CollectionView();
            // The list's height is bound to a view model value instead of being sized from its
            // items.
            secondaryProductsList.SetBinding(VisualElement.HeightRequestProperty, nameof(SolutionDetailsViewModel.SecondaryProductsHeight));
            secondaryProductsList.SetBinding(VisualElement.IsVisibleProperty, nameof(SolutionDetailsViewModel.IsSecondaryProductsVisible));
            secondaryProductsList.SetBinding(ItemsView.ItemsSourceProperty, nameof(SolutionDetailsViewModel.SecondaryProducts));

            var secondaryProductsLayout = new StackLayout
            {
                Children =
                {
                    subDescriptionLabel,
                    secondaryProductsList
                }
            };
            // The same flag is bound on both the list and this stack, so hiding the stack also
            // hides subDescriptionLabel.
            secondaryProductsLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(SolutionDetailsViewModel.IsSecondaryProductsVisible));

            var downloadFilesLabel = new Label();
            downloadFilesLabel.SetBinding(Label.TextProperty, nameof(SolutionDetailsViewModel.DownloadFilesTranslation));

            var ulOrTypicalButton = new Button();
            // Each download button binds its visibility, command and text separately, so it shows
            // only when its document flag is true.
            ulOrTypicalButton.SetBinding(VisualElement.IsVisibleProperty, nameof(SolutionDetailsViewModel.IsContainsULDocument));
            ulOrTypicalButton.SetBinding(Button.CommandProperty, nameof(SolutionDetailsViewModel.SystemULOrTypicalDownloadCommand));
            ulOrTypicalButton.SetBinding(Button.TextProperty, nameof(SolutionDetailsViewModel.SystemULOrTypicalLabel));

            var tradeOrApprovalButton = new Button();
            tradeOrApprovalButton.SetBinding(VisualElement.IsVisibleProperty, nameof(SolutionDetailsViewModel.IsContainsTradeDocument));
            tradeOrApprovalButton.SetBinding(Button.CommandProperty, nameof(SolutionDetailsViewModel.SystemTradeOrApprovalCommand));
            tradeOrApprovalButton.SetBinding(Button.TextProperty, nameof(SolutionDetailsViewModel.SystemTradeOrApprovalLabel));

            // Children stack top to bottom in this order, and the ScrollView lets the stack grow
            // taller than the screen.
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        subTitleLabel,
                        descriptionLabel,
                        solutionImage,
                        secondaryProductsLayout,
                        downloadFilesLabel,
                        ulOrTypicalButton,
                        tradeOrApprovalButton
                    }
                }
            };
        }
        #endregion

        #region Lifecycle
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // ParentPage may be null, so IsBusy is set only after this check.
            if (this.ParentPage is not null)
            {
                this.ParentPage.IsBusy = false;
            }
        }
        #endregion
    }
}
