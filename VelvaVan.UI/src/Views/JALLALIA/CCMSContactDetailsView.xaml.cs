/*
 * Builds the contact-details page in code: the header, a search bar bound to the email search, and
 * overlapping row-4 panels (loading, error, contact details) whose visibility follows view-model
 * flags, above a bottom button. Styles come through FindResource and texts through Translate
 * bindings.
 */
using System;
using System.Reflection;
using VelvaVan.Core.Constants;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.AttachedProperties;
using Pelvilix.MVVM.Behaviors;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.MVVM.Extensions;
using Pelvilix.MVVM.Views.Controls;

namespace VelvaVan.UI.Views.JALLALIA
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CCMSContactDetailsView : BaseApplicationPage<CCMSContactDetailsViewModel>
    {
        #region Constructors



        #endregion

        /// <summary>
        /// Resources are assigned before any FindResource call so that the page's style keys
        /// resolve.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.SetAndLoadSource(
                new Uri("/Views/Styles/JALLALIAStyles.xaml;assembly=VelvaVan.UI", UriKind.RelativeOrAbsolute),
                "Views/Styles/JALLALIAStyles.xaml",
                typeof(CCMSContactDetailsView).GetTypeInfo().Assembly,
                null);
            Resources = resources;
            BackgroundColor = Color.White;
            Shell.SetTabBarIsVisible(this, false);

            var rootGrid = new Grid
            {
                BackgroundColor = Color.White,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = 56 },
                    new RowDefinition { Height = 1 },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            // Header
            var headerGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(headerGrid, 0);

            var backButton = new SvgImageButton();
            Grid.SetColumn(backButton, 0);
            backButton.SetBinding(SvgImageButton.CommandProperty, nameof(CCMSContactDetailsViewModel.BackCommand));
            backButton.SetValue(SvgImageButton.ImageProperty, Icons.csBACK_ICON);
            backButton.Style = (Style)FindResource("ToolBarButtonSvgCustomLeft");
            headerGrid.Children.Add(backButton);

            var titleLabel = new Label();
            Grid.SetColumn(titleLabel, 0);
            Grid.SetColumnSpan(titleLabel, 2);
            titleLabel.Style = (Style)FindResource("keyLabelTitlePage");
            titleLabel.SetBinding(Label.TextProperty, Translate("ej.create.contact_email"));
            headerGrid.Children.Add(titleLabel);

            rootGrid.Children.Add(headerGrid);

            // Separator
            var separator = new BoxView();
            Grid.SetRow(separator, 1);
            separator.Style = (Style)FindResource("Separator2");
            rootGrid.Children.Add(separator);

            // Search
            var searchLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            Grid.SetRow(searchLayout, 2);

            var searchBarControl = new SearchBar();
            searchBarControl.Margin = (Thickness)FindResource("keyLeftRightAndTopThickness");
            searchBarControl.HeightRequest = (double)FindResource("key48_56");
            searchBarControl.SetValue(SearchBar.IsVisibleClearButtonProperty, true);
            searchBarControl.SetBinding(SearchBar.PlaceholderProperty, Translate("ej.create.mob_search"));
            searchBarControl.Style = (Style)FindResource("keySearchBarBase");
            searchBarControl.SetBinding(SearchBar.SearchTextProperty, new Binding(nameof(CCMSContactDetailsViewModel.SearchEmail), BindingMode.TwoWay));
            searchBarControl.SetBinding(SearchBar.UserStoppedTypingCommandProperty, nameof(CCMSContactDetailsViewModel.SearchCommand));
            searchLayout.Children.Add(searchBarControl);

            var emailValidationLabel = new Label();
            emailValidationLabel.Margin = (Thickness)FindResource("keySearchBarThickness");
            emailValidationLabel.Style = (Style)FindResource("EJErrorLabel");
            emailValidationLabel.VerticalOptions = LayoutOptions.End;
            emailValidationLabel.SetBinding(Label.TextProperty, nameof(CCMSContactDetailsViewModel.EmailValidationMessage));
            searchLayout.Children.Add(emailValidationLabel);

            rootGrid.Children.Add(searchLayout);

            // Loading
            var loadingView = new ContentView
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(loadingView, 4);
            loadingView.SetBinding(IsVisibleProperty, nameof(CCMSContactDetailsViewModel.IsLoading));
            loadingView.VerticalOptions = LayoutOptions.Fill;

            var loadingIndicator = new LoadingIndicator();
            loadingIndicator.SetBinding(IsVisibleProperty, nameof(CCMSContactDetailsViewModel.IsLoading));
            loadingView.Content = loadingIndicator;

            rootGrid.Children.Add(loadingView);

            // Suggestions
            var refreshView = new RefreshView();
            Grid.SetRow(refreshView, 4);
            refreshView.RefreshColor = (Color)FindResource("keySelectedRed");
            refreshView.IsRefreshing = false;
            refreshView.IsEnabled = false;

            var suggestionsView = new CollectionView();
            Grid.SetRow(suggestionsView, 3);
            suggestionsView.SetValue(SizeAttachedProperty.WidthPersentOfScreenProperty, 1d);
            suggestionsView.SetBinding(ItemsView.ItemsSourceProperty, nameof(CCMSContactDetailsViewModel.UsersData));
            suggestionsView.SetBinding(IsVisibleProperty, nameof(CCMSContactDetailsViewModel.IsUserSuggestionListVisible));
            suggestionsView.Behaviors.Add(new ScrollToTopWhenNewItemAddedBehaviour());

            var itemTemplate = new DataTemplate();
            var itemTemplateLoader = new cz
            {
                parentValues = new object[] { itemTemplate, suggestionsView, refreshView, rootGrid, this },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)itemTemplate).LoadTemplate = itemTemplateLoader.LoadDataTemplate;
            suggestionsView.ItemTemplate = itemTemplate;

            refreshView.Content = suggestionsView;
            rootGrid.Children.Add(refreshView);

            // Error message
            var errorFrame = new Frame
            {
                CornerRadius = 0,
                HasShadow = false,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(errorFrame, 4);
            errorFrame.SetBinding(IsVisibleProperty, nameof(CCMSContactDetailsViewModel.IsErrorMsgVisible));
            errorFrame.Margin = (Thickness)FindResource("keyLeftAndRightThickness");

            var errorMiddleFrame = new Frame
            {
                Margin = new Thickness(1),
                CornerRadius = 0,
                HasShadow = false,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#EBE7E7")
            };

            var errorInnerFrame = new Frame
            {
                Margin = new Thickness(1),
                CornerRadius = 0,
                HasShadow = false,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(16)
            };

            var errorLabel = new Label();
            errorLabel.SetBinding(Label.TextProperty, nameof(CCMSContactDetailsViewModel.ErrorMsg));
            errorLabel.HorizontalTextAlignment = TextAlignment.Center;
            errorLabel.VerticalOptions = LayoutOptions.Center;
            errorLabel.SetBinding(Label.TextColorProperty, nameof(CCMSContactDetailsViewModel.ErrorMsgColor));

            errorInnerFrame.Content = errorLabel;
            errorMiddleFrame.Content = errorInnerFrame;
            errorFrame.Content = errorMiddleFrame;
            rootGrid.Children.Add(errorFrame);

            // Contact details
            var detailsLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };
            Grid.SetRow(detailsLayout, 4);
            detailsLayout.SetBinding(IsVisibleProperty, nameof(CCMSContactDetailsViewModel.IsContactDetailsPickerVisible));

            var contactPersonEntry = new PSEntry();
            contactPersonEntry.SetBinding(PSControlBase.TitleProperty, Translate("ej.create.contact_person"));
            contactPersonEntry.Margin = (Thickness)FindResource("keyLeftAndRightThickness");
            contactPersonEntry.SetValue(PSTextControlBase.KeyboardProperty, Keyboard.Plain);
            contactPersonEntry.IsEnabled = false;
            contactPersonEntry.Style = (Style)FindResource("keySmallPSEntry");
            contactPersonEntry.SetBinding(PSTextControlBase.TextProperty, new Binding(nameof(CCMSContactDetailsViewModel.ContactName), BindingMode.TwoWay));
            detailsLayout.Children.Add(contactPersonEntry);

            var companyEntry = new PSEntry();
            companyEntry.SetBinding(PSControlBase.TitleProperty, Translate("ej.create.company"));
            companyEntry.Margin = (Thickness)FindResource("keyLeftAndRightThickness");
            companyEntry.SetValue(PSTextControlBase.KeyboardProperty, Keyboard.Plain);
            companyEntry.IsEnabled = false;
            companyEntry.Style = (Style)FindResource("keySmallPSEntry");
            companyEntry.SetBinding(PSTextControlBase.TextProperty, new Binding(nameof(CCMSContactDetailsViewModel.CompanyName), BindingMode.TwoWay));
            detailsLayout.Children.Add(companyEntry);

            rootGrid.Children.Add(detailsLayout);

            // Use button
            var buttonLayout = new StackLayout();
            Grid.SetRow(buttonLayout, 5);
            buttonLayout.BackgroundColor = (Color)FindResource("keySelectedRed");
            buttonLayout.HeightRequest = 56;
            buttonLayout.SetBinding(IsVisibleProperty, nameof(CCMSContactDetailsViewModel.IsContactDetailsPickerVisible));
            buttonLayout.SetBinding(IsEnabledProperty, nameof(CCMSContactDetailsViewModel.IsUseButtonEnable));

            var useButton = new Button();
            useButton.SetValue(SizeAttachedProperty.WidthPersentOfScreenProperty, 1d);
            useButton.SetBinding(Button.CommandProperty, nameof(CCMSContactDetailsViewModel.UseCommand));
            useButton.HeightRequest = 56;
            useButton.HorizontalOptions = LayoutOptions.CenterAndExpand;
            useButton.SetBinding(IsEnabledProperty, nameof(CCMSContactDetailsViewModel.IsUseButtonEnable));
            useButton.Style = (Style)FindResource("RedButton");
            useButton.SetBinding(Button.TextProperty, Translate("ej.buttons.next"));

            var commonStates = new VisualStateGroup { Name = "CommonStates" };

            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter
            {
                Property = BackgroundColorProperty,
                Value = FindResource("keySelectedRed")
            });
            commonStates.States.Add(normalState);

            var disabledState = new VisualState { Name = "Disabled" };
            disabledState.Setters.Add(new Setter
            {
                Property = BackgroundColorProperty,
                Value = FindResource("keyGreyDisabledColor")
            });
            commonStates.States.Add(disabledState);

            VisualStateManager.SetVisualStateGroups(useButton, new VisualStateGroupList { commonStates });

            buttonLayout.Children.Add(useButton);
            rootGrid.Children.Add(buttonLayout);

            searchBar = searchBarControl;
            RefreshView = refreshView;
            frame = errorFrame;
            middleFrame = errorMiddleFrame;
            innerFrame = errorInnerFrame;

            ContentViewInner = rootGrid;
        }

        private object FindResource(string key)
        {
            // Page resources win; any other key falls back to the application dictionary.
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        private static BindingBase Translate(string key)
        {
            // Calls the markup extension directly, with no service provider, to get a binding for
            // SetBinding.
            return ((IMarkupExtension<BindingBase>)new TranslateExtension { Key = key }).ProvideValue(null);
        }
    }
}
