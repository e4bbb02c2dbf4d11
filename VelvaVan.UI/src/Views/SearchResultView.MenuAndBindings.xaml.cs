/*
 * Builds the search result page's menu buttons and product list controls in code and places them
 * in the two stacks loaded from XAML. It then binds each control to a SearchResultViewModel member
 * by property name. The buttons only forward to view model commands, and the label, filter entry,
 * notice, lists and page title all follow view model properties, so the view keeps no result state
 * of its own. InitializeComponent has to run before the stacks are touched, and the bindings
 * resolve against whatever BindingContext the page carries.
 */
using VelvaVan.UI.ViewModels;
using Pelvilix.MVVM.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    public partial class SearchResultView : BaseApplicationPage<SearchResultViewModel>
    {
        /// <summary>
        /// These are created at field initialization, before the constructor body runs, so each
        /// control exists by the time it is added to a stack.
        /// </summary>
        private readonly Button BackButton = new Button();
        private readonly Button SettingsButton = new Button();
        private readonly Button ToggleSortButton = new Button();
        private readonly Button GridSwitchButton = new Button();
        private readonly Button ListSwitchButton = new Button();
        private readonly Button SecondaryFiltersButton = new Button();
        private readonly Label ResultLabel = new Label();
        private readonly CollectionView ProductsListView = new CollectionView();
        private readonly Entry SearchFilterEntry = new Entry();
        private readonly StackLayout NoResultsViewStack = new StackLayout();
        private readonly Button NextButton = new Button();

        public SearchResultView()
            : base()
        {
            // Loads the XAML that assigns mainMenuStack, productListStack and Typicalslist, so the
            // Children.Add and binding calls below depend on running after it.
            InitializeComponent();

            // Add order sets display order within the stack, so moving these lines rearranges the
            // menu.
            mainMenuStack.Children.Add(BackButton);
            mainMenuStack.Children.Add(SettingsButton);
            mainMenuStack.Children.Add(ToggleSortButton);
            mainMenuStack.Children.Add(GridSwitchButton);
            mainMenuStack.Children.Add(ListSwitchButton);
            mainMenuStack.Children.Add(SecondaryFiltersButton);

            // By the same rule, the label comes first, followed by the filter entry, the product
            // list, the no-results notice and the Next button.
            productListStack.Children.Add(ResultLabel);
            productListStack.Children.Add(SearchFilterEntry);
            productListStack.Children.Add(ProductsListView);
            productListStack.Children.Add(NoResultsViewStack);
            productListStack.Children.Add(NextButton);
            ProductsListView.ItemTemplate = LoadDataTemplate();

            // With Command bound, Xamarin.Forms enables or disables each button from the command's
            // CanExecute. Using nameof keeps each path in step if a view model property is
            // renamed.
            BackButton.SetBinding(
                Button.CommandProperty,
                nameof(SearchResultViewModel.BackCommand));
            SettingsButton.SetBinding(
                Button.CommandProperty,
                nameof(SearchResultViewModel.NavigateToSettingsCommand));
            ToggleSortButton.SetBinding(
                Button.CommandProperty,
                nameof(SearchResultViewModel.SortByNameCommand));
            GridSwitchButton.SetBinding(
                Button.CommandProperty,
                nameof(SearchResultViewModel.SetGridViewTemplateCommand));
            ListSwitchButton.SetBinding(
                Button.CommandProperty,
                nameof(SearchResultViewModel.SetListViewTemplateCommand));
            SecondaryFiltersButton.SetBinding(
                Button.CommandProperty,
                nameof(SearchResultViewModel.OpenSecondaryFiltersDialogCommand));
            this.ResultLabel.SetBinding(
                IsVisibleProperty,
                nameof(SearchResultViewModel.IsResultlabelVisible));
            this.ProductsListView.SetBinding(
                ItemsView.ItemsSourceProperty,
                nameof(SearchResultViewModel.ProductsList));
            // The filter entry shows only for a direct search that found nothing.
            this.SearchFilterEntry.SetBinding(
                IsVisibleProperty,
                new MultiBinding
                {
                    Converter = new AllTrueMultiConverter(),
                    Bindings = { new Binding(nameof(SearchResultViewModel.IsDirectSearch)), new Binding(nameof(SearchResultViewModel.IsNoResult)) },
                });
            // The notice shows while there is no result, and Typicalslist while there is one.
            this.NoResultsViewStack.SetBinding(
                IsVisibleProperty,
                nameof(SearchResultViewModel.IsNoResult));
            this.Typicalslist.SetBinding(
                ItemsView.ItemsSourceProperty,
                nameof(SearchResultViewModel.TypicalsList));
            // CollectionView runs the command bound next once scrolling comes within this many
            // items of the end of TypicalsList. For example, with a threshold of 5 it fires near
            // the last five items, and a value of -1 turns this off.
            this.Typicalslist.SetBinding(
                ItemsView.RemainingItemsThresholdProperty,
                nameof(SearchResultViewModel.RemainingItemsThreshold));
            this.Typicalslist.SetBinding(
                ItemsView.RemainingItemsThresholdReachedCommandProperty,
                nameof(SearchResultViewModel.RemainingItemsThresholdReachedCommand));
            this.Typicalslist.SetBinding(
                IsVisibleProperty,
                nameof(SearchResultViewModel.IsNoResult), converter: new InverseBooleanConverter());
            this.NextButton.SetBinding(
                Button.CommandProperty,
                nameof(SearchResultViewModel.NextCommand));
            // The page title follows the view model's Title and updates whenever that property
            // changes.
            this.SetBinding(
                TitleProperty,
                nameof(SearchResultViewModel.Title));
        }
    }
}
