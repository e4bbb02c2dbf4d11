/*
 * Builds the modal page's layout in code: a vertical scroll view holding a header grid, an image,
 * a secondary-products grid and two download links, with each element bound by property-path
 * strings to the view model. Styles, fonts, sizes and colours come through GetResource, which
 * checks the page's resources before the application's. CreateDownloadLink is used twice to build
 * the two download links.
 */
using VelvaVan.Core.Constants;
using VelvaVan.UI.ViewModels;
using FFImageLoading.Forms;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.AttachedProperties;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.MVVM.Views.Controls;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SolutionDetailsView : BaseModalPage<SolutionDetailsViewModel>
    {
        internal override void InitializeXaml()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The finished scroll view is assigned to ContenInnerUserDialog at the end, so the page
        /// content is set only after every child has been added.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = Color.White;

            var scrollView = new ScrollView
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                Orientation = ScrollOrientation.Vertical
            };

            var contentLayout = new Xamarin.Forms.StackLayout
            {
                Padding = new Thickness(16d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 10d
            };

            // Header: subtitle and description side by side
            var headerGrid = new Grid
            {
                Margin = GetResource<Thickness>("keyThickness18"),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                ColumnSpacing = 6d
            };

            var subTitleLabel = new Label();
            Grid.SetColumn(subTitleLabel, 0);
            subTitleLabel.SetValue(SizeAttachedProperty.WidthPersentOfScreenProperty, 0.32);
            subTitleLabel.FontFamily = GetResource<string>("keyBoldEltezaRoman");
            subTitleLabel.HorizontalOptions = LayoutOptions.Start;
            subTitleLabel.Style = GetResource<Style>("key16_20Label");
            subTitleLabel.SetBinding(Label.TextProperty, "SubTitle");
            subTitleLabel.TextColor = Color.Black;
            subTitleLabel.VerticalOptions = LayoutOptions.Start;
            headerGrid.Children.Add(subTitleLabel);

            var descriptionLabel = new Label();
            Grid.SetColumn(descriptionLabel, 1);
            descriptionLabel.FontFamily = GetResource<string>("keyEltezaRoman");
            descriptionLabel.HorizontalOptions = LayoutOptions.Start;
            descriptionLabel.Style = GetResource<Style>("key16_20Label");
            descriptionLabel.SetBinding(Label.TextProperty, "Description");
            descriptionLabel.TextColor = Color.Black;
            descriptionLabel.VerticalOptions = LayoutOptions.Start;
            headerGrid.Children.Add(descriptionLabel);

            contentLayout.Children.Add(headerGrid);

            // Solution image
            var solutionImage = new SvgImage();
            solutionImage.Margin = GetResource<Thickness>("keyThickness19");
            solutionImage.SetValue(SizeAttachedProperty.HeightPersentOfWidthScreenProperty, GetResource<double>("keyPercentOfImage1"));
            solutionImage.SetValue(SizeAttachedProperty.WidthPersentOfScreenProperty, GetResource<double>("keyPercentOfImage1"));
            solutionImage.SetValue(CachedImage.AspectProperty, Aspect.AspectFit);
            solutionImage.HorizontalOptions = LayoutOptions.Center;
            solutionImage.SetBinding(CachedImage.SourceProperty, "Image");
            solutionImage.VerticalOptions = LayoutOptions.Start;
            contentLayout.Children.Add(solutionImage);

            // Secondary products
            var subDescriptionLabel = new Label();
            subDescriptionLabel.Margin = GetResource<Thickness>("keyThickness18");
            subDescriptionLabel.FontFamily = GetResource<string>("keyBoldEltezaRoman");
            subDescriptionLabel.HorizontalOptions = LayoutOptions.Start;
            subDescriptionLabel.SetBinding(VisualElement.IsVisibleProperty, "IsSecondaryProductsVisible");
            subDescriptionLabel.Style = GetResource<Style>("key16_20Label");
            subDescriptionLabel.SetBinding(Label.TextProperty, "SubDescription");
            contentLayout.Children.Add(subDescriptionLabel);

            var secondaryProductsView = new CollectionView();
            secondaryProductsView.Margin = GetResource<Thickness>("keyThickness20");
            secondaryProductsView.SetBinding(VisualElement.HeightRequestProperty, "SecondaryProductsHeight");
            secondaryProductsView.IsEnabled = false;
            secondaryProductsView.SetBinding(VisualElement.IsVisibleProperty, "IsSecondaryProductsVisible");
            secondaryProductsView.ItemSizingStrategy = ItemSizingStrategy.MeasureFirstItem;
            secondaryProductsView.SetBinding(ItemsView.ItemsSourceProperty, "SecondaryProducts");
            secondaryProductsView.VerticalOptions = LayoutOptions.Start;
            secondaryProductsView.VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            secondaryProductsView.ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
            {
                HorizontalItemSpacing = 4d,
                Span = 2,
                VerticalItemSpacing = 4d
            };
            secondaryProductsView.ItemTemplate = new DataTemplate(LoadSecondaryProductTemplate);
            contentLayout.Children.Add(secondaryProductsView);

            // Downloads
            var downloadFilesLabel = new Label();
            downloadFilesLabel.Margin = GetResource<Thickness>("keyThickness18");
            downloadFilesLabel.FontFamily = GetResource<string>("keyBoldEltezaRoman");
            downloadFilesLabel.HorizontalOptions = LayoutOptions.Start;
            downloadFilesLabel.Style = GetResource<Style>("key16_20Label");
            downloadFilesLabel.SetBinding(Label.TextProperty, "DownloadFilesTranslation");
            contentLayout.Children.Add(downloadFilesLabel);

            contentLayout.Children.Add(CreateDownloadLink(
                "IsContainsULDocument",
                "SystemULOrTypicalDownloadCommand",
                "SystemULOrTypicalLabel"));

            contentLayout.Children.Add(CreateDownloadLink(
                "IsContainsTradeDocument",
                "SystemTradeOrApprovalCommand",
                "SystemTradeOrApprovalLabel"));

            scrollView.Content = contentLayout;
            ContenInnerUserDialog = scrollView;
        }

        /// <summary>
        /// Only the binding paths differ between links, so one builder serves both downloads.
        /// Tapping the layout runs the bound command.
        /// </summary>
        private View CreateDownloadLink(string isVisiblePath, string commandPath, string labelPath)
        {
            var linkLayout = new Pelvilix.MVVM.Views.Controls.StackLayout();
            linkLayout.SetBinding(VisualElement.IsVisibleProperty, isVisiblePath);
            linkLayout.Orientation = StackOrientation.Horizontal;
            linkLayout.SetBinding(Pelvilix.MVVM.Views.Controls.StackLayout.CommandProperty, commandPath);

            var downloadIcon = new SvgImage();
            downloadIcon.SetValue(CachedImage.SourceProperty, (ImageSource)Icons.csDOWNLOAD_ICON);
            downloadIcon.HeightRequest = GetResource<double>("key30_42");
            downloadIcon.WidthRequest = GetResource<double>("key30_42");
            downloadIcon.SetValue(SvgImage.IsShowOnlyImageWithoutGesturesProperty, true);
            downloadIcon.HorizontalOptions = LayoutOptions.Center;
            downloadIcon.VerticalOptions = LayoutOptions.Center;
            downloadIcon.TintColor = GetResource<Color>("keyGrayTextColor");
            linkLayout.Children.Add(downloadIcon);

            var linkLabel = new Label();
            linkLabel.FontFamily = GetResource<string>("keyBoldEltezaRoman");
            linkLabel.HorizontalOptions = LayoutOptions.Start;
            linkLabel.VerticalOptions = LayoutOptions.Center;
            linkLabel.TextColor = GetResource<Color>("keyPDFLinkColor");
            linkLabel.Style = GetResource<Style>("key14_18Label");
            linkLabel.SetBinding(Label.TextProperty, labelPath);
            linkLayout.Children.Add(linkLabel);

            return linkLayout;
        }

        /// <summary>
        /// A key found in the page's own dictionary overrides the application-wide one with the
        /// same name.
        /// </summary>
        private T GetResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return (T)value;
            }

            // Fails if the key is in neither dictionary, or if the stored value cannot be cast to
            // T.
            return (T)Application.Current.Resources[key];
        }
    }
}
