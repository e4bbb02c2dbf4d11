/*
 * Builds, in code, the item template for a product tile in the search results. For each item, a
 * factory creates a three-by-three Grid whose children bind to that item's product view model for
 * text, image, visibility and selection state. Taps on the tile and presses on the info button run
 * commands read from ctrScroll1's BindingContext, not from the item. Each of those commands gets
 * the item itself as its parameter. Every size, font, color and style comes through FindResource,
 * so a missing key or a wrong value type fails only when a tile is built.
 */
using System.Collections.Generic;
using VelvaVan.Core.Constants;
using VelvaVan.UI.ViewModels;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    public partial class SearchResultView : BaseApplicationPage<SearchResultViewModel>
    {
        #region Methods

        /// <summary>
        /// Nothing is built when the template is created; the factory runs each time the list needs
        /// a tile, and it repeats every resource lookup on each run.
        /// </summary>
        private DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                // The grid is the template root, so its BindingContext becomes the item and every
                // relative binding below resolves against the product view model.
                Grid grid = new Grid
                {
                    WidthRequest = (double)FindResource("key168_212"),
                    BackgroundColor = Color.White,
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };
                grid.SetBinding(Element.AutomationIdProperty, nameof(ProductViewModel.AutomationId));
                grid.SetBinding(VisualElement.IsVisibleProperty, nameof(ProductViewModel.IsVisible));

                // Row 0 holds the image, title and info button, row 1 the subtitle, and row 2 the
                // bottom bars; the first two rows take absolute heights from resources.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength((double)FindResource("key63_70")) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength((double)FindResource("key38_58")) });
                // The converter turns "6" into an absolute height of 6, the same height as the red
                // selection bar placed in this row, so the bar fills the row exactly.
                grid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("6") });

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength((double)FindResource("key75_95")) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength((double)FindResource("key92_116")) });
                // This column is 1 unit wide and holds only the vertical separator.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("1") });

                #region ProductImage
                var image = new Pelvilix.MVVM.Views.Controls.SvgImage
                {
                    Margin = new Thickness(8, 0),
                    Aspect = Aspect.AspectFit,
                    HeightRequest = (double)FindResource("keyListItemHeigth"),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = (double)FindResource("keyListItemHeigth"),
                };
                Grid.SetRow(image, Konstants.cnGRID_ROW_0);
                Grid.SetColumn(image, Konstants.cnGRID_COLUMN_0);
                image.SetBinding(Element.AutomationIdProperty, nameof(ProductViewModel.AutomationId));
                // This path is resolved on ctrScroll1 rather than on the item, so the command
                // comes from that element's BindingContext; the "." binding passes the whole item,
                // so the command receives the product that was tapped.
                image.SetBinding(Pelvilix.MVVM.Views.Controls.SvgImage.CommandProperty, new Binding("BindingContext.SelectedProductCommand", source: ctrScroll1));
                image.SetBinding(Pelvilix.MVVM.Views.Controls.SvgImage.CommandParameterProperty, new Binding("."));
                image.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, nameof(ProductViewModel.Image));

                // This is a second route to the same command: the recognizer sits on the whole
                // grid, so a tap anywhere on the tile selects the product, with the same item as
                // parameter.
                var tapRecognizer = new TapGestureRecognizer();
                tapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectedProductCommand", source: ctrScroll1));
                tapRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tapRecognizer);

                grid.Children.Add(image);
                #endregion

                #region Info Button
                // The button is a 40-by-40 hit area in the top right of column 1, with a smaller
                // icon pinned to the same corner inside it.
                var imgInfo = new Pelvilix.MVVM.Views.Controls.SvgImageButton
                {
                    HeightRequest = 40,
                    HorizontalOptions = LayoutOptions.End,
                    Image = Icons.csINFO_ICON,
                    ImageAspect = Aspect.AspectFit,
                    ImageHeight = (double)FindResource("key20_30"),
                    ImageHorizontalOptions = LayoutOptions.End,
                    ImageVerticalOptions = LayoutOptions.Start,
                    ImageWidth = (double)FindResource("key20_30"),
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = 40
                };
                Grid.SetRow(imgInfo, Konstants.cnGRID_ROW_0);
                Grid.SetColumn(imgInfo, Konstants.cnGRID_COLUMN_1);
                imgInfo.SetBinding(Element.AutomationIdProperty, nameof(ProductViewModel.AutomationId));
                imgInfo.SetBinding(Pelvilix.MVVM.Views.Controls.SvgImageButton.CommandProperty, new Binding("BindingContext.ShowProductInfoCommand", source: ctrScroll1));
                imgInfo.SetBinding(Pelvilix.MVVM.Views.Controls.SvgImageButton.CommandParameterProperty, new Binding("."));

                // While IsSelected is false, the button is drawn at half opacity; once it turns
                // true, the trigger's setter is undone and the default opacity of 1 returns.
                var selectedTrigger = new DataTrigger(typeof(Pelvilix.MVVM.Views.Controls.SvgImageButton))
                {
                    Binding = new Binding(nameof(ProductViewModel.IsSelected)),
                    Value = "False"
                };

                selectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.OpacityProperty,
                    Value = 0.5
                });

                imgInfo.Triggers.Add(selectedTrigger);

                // The button is added before the title label, which shares row 0, column 1; a Grid
                // draws later children over earlier ones, so the label lies above the button where
                // they overlap.
                grid.Children.Add(imgInfo);
                #endregion

                #region Separators and labels

                #region TextLabel
                var label = new Label
                {
                    FontFamily = (OnPlatform<string>)FindResource("keyEltezaRoman"),
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    MaxLines = 2,
                    Style = (Style)FindResource("key13_18Label"),
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(label, Konstants.cnGRID_ROW_0);
                Grid.SetColumn(label, Konstants.cnGRID_COLUMN_1);
                label.SetBinding(Element.AutomationIdProperty, nameof(ProductViewModel.AutomationId));
                label.SetBinding(Label.TextProperty, nameof(ProductViewModel.Title));

                grid.Children.Add(label);
                #endregion

                #region SubTitle TextLabel
                var labelSubTitle = new Label
                {
                    FontFamily = (OnPlatform<string>)FindResource("keyEltezaRoman"),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 2,
                    Margin = new Thickness(10, 0, 0, 0),
                    Style = (Style)FindResource("key14_18Label"),
                    TextColor = (Color)FindResource("keyFilterColor"),
                    VerticalOptions = LayoutOptions.Center,  
                };
                Grid.SetRow(labelSubTitle, Konstants.cnGRID_ROW_1);
                Grid.SetColumn(labelSubTitle, Konstants.cnGRID_COLUMN_0);
                // SetColumnSpan takes a count, so the constant's value is used here as a number of
                // columns rather than as a column index.
                Grid.SetColumnSpan(labelSubTitle, Konstants.cnGRID_COLUMN_2);
                // Unlike the title, image, button and grid, which all share AutomationId, the
                // subtitle takes its id from SubTitleAutomationID.
                labelSubTitle.SetBinding(Element.AutomationIdProperty, nameof(ProductViewModel.SubTitleAutomationID));
                labelSubTitle.SetBinding(Label.TextProperty, nameof(ProductViewModel.SubTitle));

                //Item Selected Trigger
                var datatriggerSubtitle = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding(nameof(ProductViewModel.IsSelected)),
                    Value = "True",
                };
                // When the item is selected, the subtitle switches to the error red and the bold
                // font; the OnPlatform resource is cast to string so that the setter gets this
                // platform's font family.
                datatriggerSubtitle.Setters.Add(new Setter
                {
                    Property = Label.TextColorProperty,
                    Value = FindResource("keyRedErrorColor")
                });
                datatriggerSubtitle.Setters.Add(new Setter
                {
                    Property = Label.FontFamilyProperty,
                    Value = (string)(OnPlatform<string>)FindResource("keyBoldEltezaRoman"),
                });
                labelSubTitle.Triggers.Add(datatriggerSubtitle);

                //No Selected Trigger
                var datatrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding(nameof(ProductViewModel.IsSelected)),
                    Value = "False",
                };
                // This sets again the color and font the initializer gave, so both the selected
                // look and the unselected look come from triggers keyed on IsSelected.
                datatrigger.Setters.Add(new Setter
                {
                    Property = Label.TextColorProperty,
                    Value = FindResource("keyFilterColor")
                });
                datatrigger.Setters.Add(new Setter
                {
                    Property = Label.FontFamilyProperty,
                    Value = (string)(OnPlatform<string>)FindResource("keyEltezaRoman"),
                });
                labelSubTitle.Triggers.Add(datatrigger);

                grid.Children.Add(labelSubTitle);
                #endregion

                #region Separators
                var separatorRow = new BoxView()
                {
                    BackgroundColor = (Color)FindResource("keySeparatorColor"),
                    HeightRequest = 1,
                    VerticalOptions = LayoutOptions.End
                };
                Grid.SetRow(separatorRow, Konstants.cnGRID_ROW_2);
                Grid.SetColumn(separatorRow, Konstants.cnGRID_COLUMN_0);
                Grid.SetColumnSpan(separatorRow, Konstants.cnGRID_COLUMN_2);
                grid.Children.Add(separatorRow);

                // The 6-high red bar is shown only while IsSelected is true. It is bottom-aligned
                // like the 1-high grey line and added after it, so on a selected tile it covers
                // that line.
                var separatorRowSelect = new BoxView()
                {
                    BackgroundColor = (Color)FindResource("keyRedErrorColor"),
                    HeightRequest = 6,
                    VerticalOptions = LayoutOptions.End
                };
                Grid.SetRow(separatorRowSelect, Konstants.cnGRID_ROW_2);
                Grid.SetColumn(separatorRowSelect, Konstants.cnGRID_COLUMN_0);
                Grid.SetColumnSpan(separatorRowSelect, Konstants.cnGRID_COLUMN_2);
                separatorRowSelect.SetBinding(VisualElement.IsVisibleProperty, nameof(ProductViewModel.IsSelected));
                grid.Children.Add(separatorRowSelect);

                // The vertical divider takes its look from the VerticalSeparator style, sits in
                // the last column and spans rows from row 0.
                var separator = new BoxView()
                {
                    Style = (Style)FindResource("VerticalSeparator")
                };
                Grid.SetRow(separator, Konstants.cnGRID_ROW_0);
                Grid.SetRowSpan(separator, Konstants.cnGRID_ROW_3);
                Grid.SetColumn(separator, Konstants.cnGRID_COLUMN_2);
                grid.Children.Add(separator);
                #endregion

                #endregion

                return grid;
            });
        }

        /// <summary>
        /// A value of the page's resources or, failing that, of the app's, as a StaticResource
        /// finds it.
        /// </summary>
        private object FindResource(string key)
        {
            // Page resources win over application resources for the same key. If neither holds the
            // key, a KeyNotFoundException naming it is thrown while a tile is built. Callers cast
            // the result directly, so a resource of another type, such as an int where a double is
            // unboxed, raises an InvalidCastException.
            return Resources.TryGetValue(key, out var value) || Application.Current.Resources.TryGetValue(key, out value) ? value : throw new KeyNotFoundException(key);
        }
        #endregion
    }
}
