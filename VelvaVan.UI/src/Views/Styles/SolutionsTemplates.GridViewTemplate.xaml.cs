/*
 * Builds, in code, the visual tree for one selectable card followed by a separator. The card is a
 * padded grid holding a title, an expandable subtitle, a framed image with a zoom icon, a checkbox
 * and two PDF links. LoadDataTemplate creates every element fresh on each call and wires each one
 * by binding to property and command names on the item's binding context. Its local FindResource
 * supplies styles, sizes, colours and converters, searching parentValues first and then the
 * application's resources, and it throws when a key is in neither. Checked state is shown by
 * paired triggers on the card background and on the image border.
 */
namespace VelvaVan.UI.Views.Styles {
    using System;
    using Xamarin.Forms;
    using Controls = Pelvilix.MVVM.Views.Controls;
    
    
    public partial class SolutionsTemplates : global::Xamarin.Forms.ResourceDictionary {
        
        private sealed partial class GridViewTemplate {
            
            /// <summary>
            /// Resource scopes that FindResource searches in array order. A key in an earlier entry
            /// shadows the same key in later entries and in the application resources. The array
            /// must be set before LoadDataTemplate runs, because a null array makes the foreach
            /// throw NullReferenceException.
            /// </summary>
            internal object[] parentValues;
            
            /// <summary>
            /// Returns a new StackLayout on every call, and no element is cached or shared between
            /// calls, so each card gets its own triggers and bindings. Every resource is looked up
            /// while the tree is built. A missing key fails here with KeyNotFoundException, and a
            /// stored value of the wrong type fails with InvalidCastException at the cast.
            /// </summary>
            internal object LoadDataTemplate() {
                // Local helper that closes over parentValues, so it sees whatever array the caller
                // assigned before this call.
                object FindResource(string key) {
                    foreach (object parent in parentValues) {
                        var provider = parent as VisualElement;
                        // An element's resources are searched, else the parent as a plain
                        // ResourceDictionary, or it is skipped if it is neither.
                        var resources = provider != null ? provider.Resources : parent as ResourceDictionary;
                        if (resources != null && resources.TryGetValue(key, out object value))
                            return value;
                    }
                    // Only values found at application level pass through ForThisPlatform. Values
                    // found in parentValues are returned exactly as stored.
                    object applicationValue = null;
                    if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out applicationValue))
                        return ForThisPlatform(applicationValue);
                    // Reached when no scope holds the key, which includes the case where
                    // Application.Current or its Resources is null.
                    throw new global::System.Collections.Generic.KeyNotFoundException("StaticResource not found for key " + key);
                }
                
                // Zero spacing and zero padding put the separator directly under the card with no
                // gap.
                var root = new StackLayout
                {
                    Spacing = 0d,
                    Padding = new Thickness(0d)
                };
                
                var wrapper = new Controls.Grid();
                wrapper.Padding = (Thickness)FindResource("keyThickness25");
                wrapper.SetValue(Controls.Grid.AnimationProperty, global::Pelvilix.MVVM.Views.Animations.AnimationTypes.None);
                // Three columns: 40 fixed, the remaining width, and 28 fixed. The title and
                // subtitle span columns 0–1, the image sits only in column 1, the checkbox takes
                // column 2, and the PDF row spans all three.
                wrapper.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = new GridLength(40d) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(28d) }
                };
                wrapper.SetBinding(Controls.Grid.CommandProperty, "TapCheckboxCommand");
                // Rows are 36, auto, 180, 30 and 16, with RowSpacing 2. The fixed part is
                // 36+180+30+16 = 262, plus 4 gaps of 2 = 270. The final height adds the measured
                // subtitle row and the keyThickness25 padding.
                wrapper.RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = new GridLength(36d) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(180d) },
                    new RowDefinition { Height = new GridLength(30d) },
                    new RowDefinition { Height = new GridLength(16d) }
                };
                wrapper.RowSpacing = 2d;
                // This unchecked trigger and the checked one below switch the card background
                // between white and the HeaderBackground resource. The frame triggers further down
                // mirror the same switch on the image border, so a change in IsChecked updates
                // both.
                var uncheckedTrigger = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("IsChecked"),
                    Value = "False"
                };
                uncheckedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                wrapper.Triggers.Add(uncheckedTrigger);
                var checkedTrigger = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("IsChecked"),
                    Value = "True"
                };
                // The resource value is passed uncast because Setter.Value is typed object.
                checkedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("HeaderBackground") });
                wrapper.Triggers.Add(checkedTrigger);
                
                var titleLabel = new Controls.Label();
                Grid.SetRow(titleLabel, 0);
                Grid.SetColumn(titleLabel, 0);
                // Spanning columns 0 and 1 leaves column 2 free for the checkbox, which covers the
                // same two rows.
                Grid.SetColumnSpan(titleLabel, 2);
                titleLabel.Margin = new Thickness(4d, 0d);
                titleLabel.SetBinding(Element.AutomationIdProperty, "AutomationId");
                titleLabel.SetBinding(Controls.Label.CommandProperty, "SelectCommand");
                titleLabel.FontFamily = (string)FindResource("keyBoldEltezaRoman");
                titleLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                titleLabel.Style = (Style)FindResource("key16_20Label");
                titleLabel.SetBinding(Label.TextProperty, "Title");
                titleLabel.TextColor = (Color)FindResource("keyFilterColor");
                titleLabel.VerticalOptions = LayoutOptions.End;
                // When IsVisibleSubTitle is false, subTitleGrid is hidden, since its IsVisible
                // binds the same property. This trigger then stretches the title across rows 0 and
                // 1 and centres it, instead of leaving it bottom-aligned in row 0 above an empty
                // row.
                var noSubTitleTrigger = new DataTrigger(typeof(Controls.Label))
                {
                    Binding = new Binding("IsVisibleSubTitle"),
                    Value = "False"
                };
                noSubTitleTrigger.Setters.Add(new Setter { Property = Grid.RowSpanProperty, Value = 2 });
                noSubTitleTrigger.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
                titleLabel.Triggers.Add(noSubTitleTrigger);
                wrapper.Children.Add(titleLabel);
                
                var subTitleGrid = new Controls.Grid();
                Grid.SetRow(subTitleGrid, 1);
                Grid.SetColumn(subTitleGrid, 0);
                Grid.SetColumnSpan(subTitleGrid, 2);
                subTitleGrid.Margin = new Thickness(4d, 0d);
                subTitleGrid.SetBinding(global::Pelvilix.MVVM.AttachedProperties.SizeAttachedProperty.WidthPersentOfScreenProperty, "WidthPercentOfScreen");
                subTitleGrid.SetBinding(Controls.Grid.CommandProperty, "SelectCommand");
                subTitleGrid.HorizontalOptions = LayoutOptions.Start;
                subTitleGrid.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleSubTitle");
                // Row 0 holds both subtitle labels on top of each other, and row 1 holds both
                // chevron buttons on top of each other. Their visibility bindings decide which of
                // each pair shows.
                subTitleGrid.RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                };
                
                // Shares row 0 and the SubTitle text with expandedSubTitleLabel. This label's
                // IsVisible runs IsExpanded through keyInverseBoolConverter, while the other label
                // binds IsExpanded directly. This one truncates to a single line with a trailing
                // ellipsis.
                var collapsedSubTitleLabel = new Label();
                Grid.SetRow(collapsedSubTitleLabel, 0);
                collapsedSubTitleLabel.SetBinding(Element.AutomationIdProperty, "SubTitleAutomationID");
                collapsedSubTitleLabel.FontFamily = (string)FindResource("keyEltezaRoman");
                collapsedSubTitleLabel.SetBinding(Label.FontSizeProperty, "FontSize");
                collapsedSubTitleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExpanded", converter: (IValueConverter)FindResource("keyInverseBoolConverter")));
                collapsedSubTitleLabel.LineBreakMode = LineBreakMode.TailTruncation;
                collapsedSubTitleLabel.MaxLines = 1;
                collapsedSubTitleLabel.SetBinding(Label.TextProperty, "SubTitle");
                collapsedSubTitleLabel.TextColor = (Color)FindResource("keyFilterColor");
                subTitleGrid.Children.Add(collapsedSubTitleLabel);
                
                // Word-wraps with no MaxLines limit and a 1.2 line height, so it shows the full
                // subtitle where the collapsed label cuts it to one line.
                var expandedSubTitleLabel = new Label();
                Grid.SetRow(expandedSubTitleLabel, 0);
                expandedSubTitleLabel.SetBinding(Element.AutomationIdProperty, "SubTitleAutomationID");
                expandedSubTitleLabel.FontFamily = (string)FindResource("keyEltezaRoman");
                expandedSubTitleLabel.SetBinding(Label.FontSizeProperty, "FontSize");
                expandedSubTitleLabel.SetBinding(VisualElement.IsVisibleProperty, "IsExpanded");
                expandedSubTitleLabel.LineBreakMode = LineBreakMode.WordWrap;
                expandedSubTitleLabel.LineHeight = 1.2d;
                expandedSubTitleLabel.SetBinding(Label.TextProperty, "SubTitle");
                expandedSubTitleLabel.TextColor = (Color)FindResource("keyFilterColor");
                subTitleGrid.Children.Add(expandedSubTitleLabel);
                
                // Shares row 1 with collapseButton. Each button is 50 wide and 30 high, holding a
                // 28×28 icon.
                var expandButton = new Controls.SvgImageButton();
                Grid.SetRow(expandButton, 1);
                expandButton.SetBinding(Controls.SvgImageButton.CommandProperty, "ExpandCommand");
                expandButton.HeightRequest = 30d;
                expandButton.SetValue(Controls.SvgImageButton.ImageProperty, global::VelvaVan.Core.Constants.Icons.csCHEVRON_DOWN_ICON);
                expandButton.SetValue(Controls.SvgImageButton.ImageHeightProperty, 28d);
                expandButton.SetValue(Controls.SvgImageButton.ImageWidthProperty, 28d);
                expandButton.WidthRequest = 50d;
                // Visibility comes from three inputs combined by the keyAllTrueMultiConverter
                // resource. The third input is IsExpanded after keyInverseBoolConverter, so it
                // mirrors the value that drives the collapsed label.
                expandButton.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
                {
                    Converter = (IMultiValueConverter)FindResource("keyAllTrueMultiConverter"),
                    Bindings =
                    {
                        new Binding("IsExpandable"),
                        new Binding("IsVisibleSubTitle"),
                        new Binding("IsExpanded", converter: (IValueConverter)FindResource("keyInverseBoolConverter"))
                    }
                });
                subTitleGrid.Children.Add(expandButton);
                
                var collapseButton = new Controls.SvgImageButton();
                Grid.SetRow(collapseButton, 1);
                collapseButton.SetBinding(Controls.SvgImageButton.CommandProperty, "CollapseCommand");
                collapseButton.HeightRequest = 30d;
                collapseButton.SetValue(Controls.SvgImageButton.ImageProperty, global::VelvaVan.Core.Constants.Icons.csCHEVRON_UP_ICON);
                collapseButton.SetValue(Controls.SvgImageButton.ImageHeightProperty, 28d);
                collapseButton.SetValue(Controls.SvgImageButton.ImageWidthProperty, 28d);
                // Bound only to IsExpanded. Unlike expandButton, it does not consult IsExpandable
                // or IsVisibleSubTitle.
                collapseButton.SetBinding(VisualElement.IsVisibleProperty, "IsExpanded");
                collapseButton.WidthRequest = 50d;
                subTitleGrid.Children.Add(collapseButton);
                wrapper.Children.Add(subTitleGrid);
                
                // Has no row or column definitions, so the image, the zoom icon and the frame all
                // share its single cell. Children added later are drawn above earlier ones.
                var imageGrid = new Grid();
                Grid.SetRow(imageGrid, 2);
                Grid.SetColumn(imageGrid, 1);
                
                var image = new Controls.SvgImage();
                image.SetValue(Controls.SvgImage.AnimationProperty, global::Pelvilix.MVVM.Views.Animations.AnimationTypes.None);
                image.SetBinding(Controls.SvgImage.CommandProperty, "SelectCommand");
                // Width and height both come from key160_240, the same resource the frame uses, so
                // the frame border outlines exactly the image's requested area.
                image.HeightRequest = (double)FindResource("key160_240");
                image.HorizontalOptions = LayoutOptions.Center;
                image.SetBinding(global::FFImageLoading.Forms.CachedImage.SourceProperty, "Image");
                image.VerticalOptions = LayoutOptions.Center;
                image.WidthRequest = (double)FindResource("key160_240");
                imageGrid.Children.Add(image);
                
                // A fixed 30×30 icon centred over the image and offset by the keyThickness26
                // margin. It has no command binding of its own.
                var zoomImage = new Controls.SvgImage();
                zoomImage.Margin = (Thickness)FindResource("keyThickness26");
                zoomImage.HeightRequest = 30d;
                zoomImage.HorizontalOptions = LayoutOptions.Center;
                zoomImage.SetValue(global::FFImageLoading.Forms.CachedImage.SourceProperty, (ImageSource)global::VelvaVan.Core.Constants.Icons.csZoomIn);
                zoomImage.VerticalOptions = LayoutOptions.Center;
                zoomImage.WidthRequest = 30d;
                imageGrid.Children.Add(zoomImage);
                
                // The transparent background and the absence of a shadow mean only the border is
                // drawn over the image beneath it.
                var imageFrame = new Controls.Frame();
                imageFrame.BackgroundColor = Color.Transparent;
                imageFrame.BorderColor = Color.White;
                imageFrame.SetBinding(Controls.Frame.CommandProperty, "SelectCommand");
                imageFrame.CornerRadius = 0f;
                imageFrame.HasShadow = false;
                imageFrame.HeightRequest = (double)FindResource("key160_240");
                imageFrame.HorizontalOptions = LayoutOptions.Center;
                imageFrame.VerticalOptions = LayoutOptions.Center;
                imageFrame.WidthRequest = (double)FindResource("key160_240");
                // The unchecked and checked frame triggers below switch BorderColor between white
                // and HeaderBackground, in step with the card background triggers.
                var frameUncheckedTrigger = new DataTrigger(typeof(Controls.Frame))
                {
                    Binding = new Binding("IsChecked"),
                    Value = "False"
                };
                frameUncheckedTrigger.Setters.Add(new Setter { Property = Frame.BorderColorProperty, Value = Color.White });
                imageFrame.Triggers.Add(frameUncheckedTrigger);
                var frameCheckedTrigger = new DataTrigger(typeof(Controls.Frame))
                {
                    Binding = new Binding("IsChecked"),
                    Value = "True"
                };
                frameCheckedTrigger.Setters.Add(new Setter { Property = Frame.BorderColorProperty, Value = FindResource("HeaderBackground") });
                imageFrame.Triggers.Add(frameCheckedTrigger);
                imageGrid.Children.Add(imageFrame);
                wrapper.Children.Add(imageGrid);
                
                var checkBox = new Controls.SvgCheckBox();
                // Sits in rows 0–1 of column 2. It is top-aligned with a 5 top margin, so it lines
                // up beside the title rather than centring on the subtitle.
                Grid.SetRow(checkBox, 0);
                Grid.SetRowSpan(checkBox, 2);
                Grid.SetColumn(checkBox, 2);
                checkBox.Margin = new Thickness(0d, 5d, 0d, 0d);
                checkBox.SetBinding(Element.AutomationIdProperty, "AutomationIDCheckBox");
                checkBox.HorizontalOptions = LayoutOptions.CenterAndExpand;
                // TwoWay writes a tap on the checkbox back into IsChecked, as a tap on the card
                // does through TapCheckboxCommand.
                checkBox.SetBinding(Controls.SvgCheckBox.IsCheckedProperty, new Binding("IsChecked", BindingMode.TwoWay));
                checkBox.Style = (Style)FindResource("listViewCheckBox");
                checkBox.VerticalOptions = LayoutOptions.Start;
                wrapper.Children.Add(checkBox);
                
                var pdfLinksGrid = new Grid();
                Grid.SetRow(pdfLinksGrid, 3);
                Grid.SetColumn(pdfLinksGrid, 0);
                Grid.SetColumnSpan(pdfLinksGrid, 3);
                // The 4* and 6* columns split the width left after column spacing in the ratio
                // 40:60. For example, 200 left over gives 80 and 120.
                pdfLinksGrid.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = new GridLength(4d, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(6d, GridUnitType.Star) }
                };
                pdfLinksGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
                
                // The whole horizontal stack of icon and name carries PDFNavigationCommand. Its
                // visibility follows IsVisibleSubDescription, while the text shown comes from
                // PdfName.
                var pdfLink = new Controls.StackLayout();
                Grid.SetColumn(pdfLink, 0);
                pdfLink.Margin = new Thickness(4d, 0d, 0d, 0d);
                pdfLink.SetBinding(Controls.StackLayout.CommandProperty, "PDFNavigationCommand");
                pdfLink.HorizontalOptions = LayoutOptions.FillAndExpand;
                pdfLink.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleSubDescription");
                pdfLink.Orientation = StackOrientation.Horizontal;
                
                var pdfIcon = new Controls.SvgImage();
                // Width and height both come from keyHeaderImageHeight, so the icon is square. It
                // is tinted with keyGreyDisabledColor.
                pdfIcon.HeightRequest = (double)FindResource("keyHeaderImageHeight");
                pdfIcon.SetValue(Controls.SvgImage.IsShowOnlyImageWithoutGesturesProperty, true);
                pdfIcon.SetValue(global::FFImageLoading.Forms.CachedImage.SourceProperty, (ImageSource)global::VelvaVan.Core.Constants.Icons.csPDF_ICON);
                pdfIcon.TintColor = (Color)FindResource("keyGreyDisabledColor");
                pdfIcon.VerticalOptions = LayoutOptions.Center;
                pdfIcon.WidthRequest = (double)FindResource("keyHeaderImageHeight");
                pdfLink.Children.Add(pdfIcon);
                
                // Its AutomationId binds SubTitleAutomationID, the same property bound on both
                // subtitle labels.
                var pdfNameLabel = new Controls.Label();
                pdfNameLabel.Margin = new Thickness(2d, 0d, 0d, 0d);
                pdfNameLabel.SetBinding(Element.AutomationIdProperty, "SubTitleAutomationID");
                pdfNameLabel.FontFamily = (string)FindResource("keyBoldEltezaRoman");
                pdfNameLabel.SetValue(Controls.Label.IsApplyHeightRequestFromWidthProperty, true);
                pdfNameLabel.IsEnabled = false;
                pdfNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
                pdfNameLabel.MaxLines = 1;
                pdfNameLabel.MinimumHeightRequest = 20d;
                pdfNameLabel.Style = (Style)FindResource("key16_20Label");
                pdfNameLabel.SetBinding(Label.TextProperty, "PdfName");
                pdfNameLabel.TextColor = (Color)FindResource("keyBurgundyColor");
                pdfNameLabel.VerticalOptions = LayoutOptions.Center;
                pdfLink.Children.Add(pdfNameLabel);
                pdfLinksGrid.Children.Add(pdfLink);
                
                // Visibility follows IsVisibleDescription, independently of the first link. Either
                // column can therefore be empty while the other shows, and the 40:60 split stays
                // the same.
                var approvalPdfLink = new Controls.StackLayout();
                Grid.SetColumn(approvalPdfLink, 1);
                approvalPdfLink.SetBinding(Controls.StackLayout.CommandProperty, "ApprovalPDFNavigationCommand");
                approvalPdfLink.HorizontalOptions = LayoutOptions.FillAndExpand;
                approvalPdfLink.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleDescription");
                approvalPdfLink.Orientation = StackOrientation.Horizontal;
                
                var approvalPdfIcon = new Controls.SvgImage();
                approvalPdfIcon.HeightRequest = (double)FindResource("keyHeaderImageHeight");
                approvalPdfIcon.SetValue(Controls.SvgImage.IsShowOnlyImageWithoutGesturesProperty, true);
                approvalPdfIcon.SetValue(global::FFImageLoading.Forms.CachedImage.SourceProperty, (ImageSource)global::VelvaVan.Core.Constants.Icons.csPDF_ICON);
                approvalPdfIcon.TintColor = (Color)FindResource("keyGreyDisabledColor");
                approvalPdfIcon.VerticalOptions = LayoutOptions.Center;
                approvalPdfIcon.WidthRequest = (double)FindResource("keyHeaderImageHeight");
                approvalPdfLink.Children.Add(approvalPdfIcon);
                
                var approvalPdfLabel = new Controls.Label();
                approvalPdfLabel.Margin = new Thickness(2d, 0d, 0d, 0d);
                approvalPdfLabel.SetBinding(Element.AutomationIdProperty, "ApprovalPDFAutomationID");
                approvalPdfLabel.FontFamily = (string)FindResource("keyBoldEltezaRoman");
                approvalPdfLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                approvalPdfLabel.SetValue(Controls.Label.IsApplyHeightRequestFromWidthProperty, true);
                approvalPdfLabel.IsEnabled = false;
                approvalPdfLabel.LineBreakMode = LineBreakMode.TailTruncation;
                approvalPdfLabel.MaxLines = 1;
                approvalPdfLabel.MinimumHeightRequest = 20d;
                approvalPdfLabel.Style = (Style)FindResource("key16_20Label");
                // Shows Description, even though the stack's command is
                // ApprovalPDFNavigationCommand.
                approvalPdfLabel.SetBinding(Label.TextProperty, "Description");
                approvalPdfLabel.TextColor = (Color)FindResource("keyBurgundyColor");
                approvalPdfLabel.VerticalOptions = LayoutOptions.Center;
                approvalPdfLink.Children.Add(approvalPdfLabel);
                pdfLinksGrid.Children.Add(approvalPdfLink);
                wrapper.Children.Add(pdfLinksGrid);
                // The card is added before the separator, so in the vertical StackLayout the
                // separator sits below it.
                root.Children.Add(wrapper);
                
                var separator = new BoxView();
                separator.Style = (Style)FindResource("Separator");
                // A locally set HeightRequest takes precedence over any height setter in the
                // Separator style, so the separator is 4 high whatever that style sets.
                separator.HeightRequest = 4d;
                root.Children.Add(separator);
                return root;
            }
        }
    }
}
