/*
 * Builds the search page's view tree in code rather than from XAML: a resource dictionary with
 * merged styles, three option templates and a selector over them, a skeleton grid stored in
 * SkeletonLayoutProperty, and the main grid of toolbar, separator, disabled search bar in a
 * tappable container, title labels and an options scroll. Resources is assigned before the first
 * GetStaticResource call, so page-level lookups can find the merged styles and templates. The
 * options scroll shows either the row layout bound to GridItems or the input panel bound to
 * InputItems, chosen by IsAllOptionsInputs through an inverse converter on one and a direct
 * binding on the other.
 */
using VelvaVan.Core.Constants;
using VelvaVan.UI.DataTemplateSelectors;
using VelvaVan.UI.ViewModels;
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Pelvilix.MVVM.AttachedProperties;
using Pelvilix.MVVM.Extensions;
using MvvmControls = Pelvilix.MVVM.Views.Controls;

namespace VelvaVan.UI.Views
{
    public partial class SearchPage : BaseApplicationPage<SearchViewModel>, IGuidedSearchView, Pelvilix.Services.Contracts.IView
    {
        private Grid ctrGridToolbar;
        /// <summary>
        /// SearchStarted and SearchEnded fade and disable this scroll, and
        /// ScrollToSelectedElecement scrolls it.
        /// </summary>
        private ScrollView ctrScroll;
        /// <summary>
        /// Its children are the rows built from GridItems; ScrollToSelectedElecement searches them
        /// for the row whose OptionItemsViewModel has a selected item.
        /// </summary>
        private StackLayout ctrStackPanel;

        /// <summary>
        /// Must run before bindings resolve: styles and templates are added to Resources before any
        /// GetStaticResource lookup that needs them.
        /// </summary>
        private void InitializeComponent()
        {
            // Resources
            var resources = new ResourceDictionary();
            var styles = new ResourceDictionary();
            styles.SetAndLoadSource(
                new Uri("/Views/Styles/JALLALIAStyles.xaml;assembly=VelvaVan.UI", UriKind.RelativeOrAbsolute),
                "Views/Styles/JALLALIAStyles.xaml",
                typeof(SearchPage).Assembly,
                null);
            resources.Add(styles);

            var optionDataTemplate = new DataTemplate(LoadOptionDataTemplate);
            resources.Add("keyOptionDataTemplate", optionDataTemplate);

            var optionInputDataTemplate = new DataTemplate(LoadOptionInputDataTemplate);
            resources.Add("keyOptionInputDataTemplate", optionInputDataTemplate);

            var proceedDataTemplate = new DataTemplate(LoadProceedDataTemplate);
            resources.Add("keyProceedDataTemplate", proceedDataTemplate);

            var dataTemplateSelector = new OptionsDataTemplateSelector();
            dataTemplateSelector.InputOptionDataTemplate = optionInputDataTemplate;
            dataTemplateSelector.OptionDataTemplate = optionDataTemplate;
            dataTemplateSelector.ProceedDataTemplate = proceedDataTemplate;
            resources.Add("keyDataTemplateSelector", dataTemplateSelector);

            Resources = resources;
            BackgroundColor = Color.White;

            // Skeleton layout
            var skeletonLayout = new Grid();
            Grid.SetRow(skeletonLayout, 2);
            Grid.SetRowSpan(skeletonLayout, 4);
            skeletonLayout.BackgroundColor = GetStaticResource<Color>("BackgroundColorD");
            skeletonLayout.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = 20 },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = 20 }
            };
            skeletonLayout.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = GridLength.Star },
                new RowDefinition { Height = 60 },
                new RowDefinition { Height = GridLength.Star },
                new RowDefinition { Height = 40 },
                new RowDefinition { Height = new GridLength(0.5, GridUnitType.Star) },
                new RowDefinition { Height = 240 },
                new RowDefinition { Height = new GridLength(3, GridUnitType.Star) }
            };

            var titleSkeleton = new MvvmControls.SkeletonView();
            Grid.SetRow(titleSkeleton, 1);
            Grid.SetColumn(titleSkeleton, 1);
            Grid.SetColumnSpan(titleSkeleton, 2);
            titleSkeleton.SetValue(SizeAttachedProperty.WidthPersentOfScreenProperty, 0.4);
            titleSkeleton.BackgroundColor = GetStaticResource<Color>("keyGreyLabelColor");
            titleSkeleton.HorizontalOptions = LayoutOptions.Center;
            titleSkeleton.VerticalOptions = LayoutOptions.Center;
            skeletonLayout.Children.Add(titleSkeleton);

            var subTitleSkeleton = new MvvmControls.SkeletonView();
            Grid.SetRow(subTitleSkeleton, 3);
            Grid.SetColumn(subTitleSkeleton, 1);
            Grid.SetColumnSpan(subTitleSkeleton, 2);
            subTitleSkeleton.SetValue(SizeAttachedProperty.WidthPersentOfScreenProperty, 0.6);
            subTitleSkeleton.BackgroundColor = GetStaticResource<Color>("keyGreyLabelColor3");
            subTitleSkeleton.HorizontalOptions = LayoutOptions.Center;
            subTitleSkeleton.VerticalOptions = LayoutOptions.Center;
            skeletonLayout.Children.Add(subTitleSkeleton);

            var leftOptionSkeleton = new MvvmControls.SkeletonView();
            Grid.SetRow(leftOptionSkeleton, 5);
            Grid.SetColumn(leftOptionSkeleton, 1);
            leftOptionSkeleton.BackgroundColor = GetStaticResource<Color>("keyGreyLabelColor1");
            skeletonLayout.Children.Add(leftOptionSkeleton);

            var rightOptionSkeleton = new MvvmControls.SkeletonView();
            Grid.SetRow(rightOptionSkeleton, 5);
            Grid.SetColumn(rightOptionSkeleton, 2);
            rightOptionSkeleton.BackgroundColor = GetStaticResource<Color>("keyGreyLabelColor1");
            skeletonLayout.Children.Add(rightOptionSkeleton);

            SetValue(SkeletonLayoutProperty, skeletonLayout);

            // Main layout
            var mainGrid = new Grid();
            mainGrid.BackgroundColor = GetStaticResource<Color>("BackgroundColorD");
            mainGrid.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = 56 },
                new RowDefinition { Height = 1 },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Star }
            };
            mainGrid.RowSpacing = 0d;

            // Toolbar
            ctrGridToolbar = new Grid();
            Grid.SetRow(ctrGridToolbar, 0);
            ctrGridToolbar.BackgroundColor = Color.White;
            ctrGridToolbar.ColumnSpacing = 0d;
            ctrGridToolbar.HeightRequest = 56d;
            ctrGridToolbar.HorizontalOptions = LayoutOptions.FillAndExpand;
            ctrGridToolbar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            ctrGridToolbar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var titleLabel = new MvvmControls.Label();
            Grid.SetColumn(titleLabel, 0);
            Grid.SetColumnSpan(titleLabel, 2);
            titleLabel.Style = GetStaticResource<Style>("keyLabelTitlePage");
            titleLabel.SetBinding(Label.TextProperty, "Title");
            ctrGridToolbar.Children.Add(titleLabel);

            var settingsButton = new MvvmControls.SvgImageButton();
            Grid.SetColumn(settingsButton, 1);
            settingsButton.AutomationId = AutomationIDs.csSearchType_Settings;
            settingsButton.SetBinding(MvvmControls.SvgImageButton.CommandProperty, "NavigateToSettingsCommand");
            settingsButton.SetValue(MvvmControls.SvgImageButton.ImageProperty, Icons.csSETTING_ICON);
            settingsButton.Style = GetStaticResource<Style>("keyToolBarButtonSvgCustomSettings");
            ctrGridToolbar.Children.Add(settingsButton);

            mainGrid.Children.Add(ctrGridToolbar);

            // Separator
            var separator = new BoxView();
            Grid.SetRow(separator, 1);
            separator.HeightRequest = 1d;
            separator.HorizontalOptions = LayoutOptions.FillAndExpand;
            separator.VerticalOptions = LayoutOptions.FillAndExpand;
            separator.Color = GetStaticResource<Color>("CustomColor_D8D6D3");
            mainGrid.Children.Add(separator);

            // Direct search
            var searchContainer = new ContentView();
            Grid.SetRow(searchContainer, 2);
            var searchTapRecognizer = new TapGestureRecognizer();
            searchTapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "DirectSearchNavigateCommand");
            searchTapRecognizer.NumberOfTapsRequired = 1;
            searchContainer.GestureRecognizers.Add(searchTapRecognizer);

            var searchBar = new SearchBar();
            Grid.SetRow(searchBar, 0);
            searchBar.AutomationId = AutomationIDs.csDirectSearch_TextBox;
            searchBar.IsEnabled = false;
            var placeholderTranslation = new TranslateExtension();
            placeholderTranslation.Key = "fs_s.autocompleteplaceholder";
            searchBar.SetBinding(SearchBar.PlaceholderProperty, ((IMarkupExtension<BindingBase>)placeholderTranslation).ProvideValue(null));
            searchBar.Style = GetStaticResource<Style>("keySearchBar");
            searchContainer.Content = searchBar;

            mainGrid.Children.Add(searchContainer);

            // Description
            var descriptionLabel = new MvvmControls.Label();
            Grid.SetRow(descriptionLabel, 3);
            descriptionLabel.FontFamily = GetStaticResource<string>("keyBoldEltezaRoman");
            descriptionLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            descriptionLabel.HorizontalTextAlignment = TextAlignment.Center;
            descriptionLabel.SetValue(MvvmControls.Label.IsApplyHeightRequestFromWidthProperty, true);
            descriptionLabel.SetBinding(Label.TextProperty, "Description");

            var descriptionJallaliaTrigger = new DataTrigger(typeof(MvvmControls.Label));
            descriptionJallaliaTrigger.Binding = new Binding("IsJALLALIAVersion");
            descriptionJallaliaTrigger.Value = "True";
            descriptionJallaliaTrigger.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d, 30d, 0d, 0d) });
            descriptionLabel.Triggers.Add(descriptionJallaliaTrigger);

            var descriptionDefaultTrigger = new DataTrigger(typeof(MvvmControls.Label));
            descriptionDefaultTrigger.Binding = new Binding("IsJALLALIAVersion");
            descriptionDefaultTrigger.Value = "False";
            descriptionDefaultTrigger.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d, 20d, 0d, 0d) });
            descriptionLabel.Triggers.Add(descriptionDefaultTrigger);

            mainGrid.Children.Add(descriptionLabel);

            // Sub title
            var subTitleLabel = new MvvmControls.Label();
            Grid.SetRow(subTitleLabel, 4);
            subTitleLabel.FontFamily = GetStaticResource<string>("keyEltezaRoman");
            subTitleLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            subTitleLabel.HorizontalTextAlignment = TextAlignment.Center;
            subTitleLabel.SetValue(MvvmControls.Label.IsApplyHeightRequestFromWidthProperty, true);
            subTitleLabel.SetBinding(Label.TextProperty, "SubTitle");

            var subTitleJallaliaTrigger = new DataTrigger(typeof(MvvmControls.Label));
            subTitleJallaliaTrigger.Binding = new Binding("IsJALLALIAVersion");
            subTitleJallaliaTrigger.Value = "True";
            subTitleJallaliaTrigger.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d, 20d, 0d, 20d) });
            subTitleLabel.Triggers.Add(subTitleJallaliaTrigger);

            var subTitleDefaultTrigger = new DataTrigger(typeof(MvvmControls.Label));
            subTitleDefaultTrigger.Binding = new Binding("IsJALLALIAVersion");
            subTitleDefaultTrigger.Value = "False";
            subTitleDefaultTrigger.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d, 10d, 0d, 4d) });
            subTitleLabel.Triggers.Add(subTitleDefaultTrigger);

            mainGrid.Children.Add(subTitleLabel);

            // Options
            ctrScroll = new ScrollView();
            Grid.SetRow(ctrScroll, 5);
            ctrScroll.HorizontalScrollBarVisibility = ScrollBarVisibility.Never;
            ctrScroll.Orientation = ScrollOrientation.Vertical;
            ctrScroll.VerticalOptions = LayoutOptions.FillAndExpand;

            var optionsContainer = new StackLayout();
            optionsContainer.Margin = GetStaticResource<Thickness>("keyThickness2");
            optionsContainer.HorizontalOptions = LayoutOptions.CenterAndExpand;
            optionsContainer.Orientation = StackOrientation.Horizontal;
            optionsContainer.Spacing = 0d;
            optionsContainer.VerticalOptions = LayoutOptions.Start;

            ctrStackPanel = new StackLayout();
            ctrStackPanel.Margin = GetStaticResource<Thickness>("keyThickness3");
            ctrStackPanel.SetBinding(BindableLayout.ItemsSourceProperty, "GridItems");
            ctrStackPanel.HorizontalOptions = LayoutOptions.FillAndExpand;
            ctrStackPanel.SetBinding(
                VisualElement.IsVisibleProperty,
                new Binding("IsAllOptionsInputs", converter: GetStaticResource<IValueConverter>("keyInverseBoolConverter")));
            ctrStackPanel.Orientation = StackOrientation.Vertical;
            ctrStackPanel.Spacing = 0d;
            ctrStackPanel.VerticalOptions = LayoutOptions.FillAndExpand;
            BindableLayout.SetItemTemplate(ctrStackPanel, new DataTemplate(LoadGridItemDataTemplate));
            optionsContainer.Children.Add(ctrStackPanel);

            var inputOptionsPanel = new StackLayout();
            inputOptionsPanel.Padding = new Thickness(8d);
            BindableLayout.SetItemTemplateSelector(inputOptionsPanel, dataTemplateSelector);
            inputOptionsPanel.SetBinding(BindableLayout.ItemsSourceProperty, "InputItems");
            inputOptionsPanel.HorizontalOptions = LayoutOptions.FillAndExpand;
            inputOptionsPanel.SetBinding(VisualElement.IsVisibleProperty, "IsAllOptionsInputs");
            optionsContainer.Children.Add(inputOptionsPanel);

            ctrScroll.Content = optionsContainer;
            mainGrid.Children.Add(ctrScroll);

            ContentViewInner = mainGrid;
        }

        /// <summary>
        /// A row of root options: its options side by side, each by the options' selector.
        /// </summary>
        private object LoadGridItemDataTemplate()
        {
            // DataTemplate calls this loader once per row, so each row gets a new view from
            // CreateContent.
            return CreateDirectSearchItemSelectionTemplate().CreateContent();
        }

        /// <summary>
        /// An option: a tile with its title that runs the page's ItemTappedCommand with the
        /// option.
        /// </summary>
        private object LoadOptionDataTemplate()
        {
            var tile = new MvvmControls.Button { HorizontalOptions = LayoutOptions.FillAndExpand };
            tile.SetBinding(Button.TextProperty, nameof(OptionItemViewModel.Title));
            tile.SetBinding(AutomationIdProperty, nameof(OptionItemViewModel.AutomationId));
            // The tile's own BindingContext is the option, so the command path is resolved against
            // the page itself, while the next line passes the option as the parameter.
            tile.SetBinding(Button.CommandProperty, new Binding($"{nameof(BindingContext)}.{nameof(SearchViewModel.ItemTappedCommand)}", source: this));
            tile.SetBinding(Button.CommandParameterProperty, ".");
            return tile;
        }

        /// <summary>
        /// An option that takes a value: its numeric entry.
        /// </summary>
        private object LoadOptionInputDataTemplate()
        {
            return CreateInputValueTemplate().CreateContent();
        }

        /// <summary>
        /// The button that goes on once the values are typed in.
        /// </summary>
        private object LoadProceedDataTemplate()
        {
            // The proceed button is an option tile restyled, so it keeps the tile's bindings and
            // also sends its item to ItemTappedCommand.
            var proceed = (View)LoadOptionDataTemplate();
            proceed.Style = GetStaticResource<Style>("RedButton");
            return proceed;
        }

        private T GetStaticResource<T>(string key)
        {
            // Looks in the page's own dictionary first, then the application's, so a page-level
            // key overrides an app-wide one with the same name. An absent key throws rather than
            // returning a default; a value of the wrong type throws on the cast, and a per-platform
            // value (the fonts) gives this platform's, as compiled XAML takes it.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value is OnPlatform<T> onPlatform ? onPlatform : (T)value;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value is OnPlatform<T> appOnPlatform ? appOnPlatform : (T)value;

            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
