using System.Collections.Generic;
using VelvaVan.Core.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Extensions;
using Pelvilix.MVVM.Views.Animations;
using AndroidSpecific = Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace VelvaVan.UI.Views.Styles {
    using Controls = Pelvilix.MVVM.Views.Controls;

    public partial class SolutionsTemplates : ResourceDictionary {
        private sealed partial class ListViewE3SwipeTemplate {
            internal object[] parentValues;

            /// <summary>
            /// Builds one swipeable solution row. Swiping left runs SwipeDeleteCommand, and the
            /// revealed right-side item runs DeleteCommand when tapped; these are two separate
            /// bindings.
            /// </summary>
            internal object LoadDataTemplate() {
                var swipeMenu = new Controls.HorizontalSwipeContextMenu();
                // Each row gets its own name scope, so element names inside the template cannot
                // clash across rows.
                NameScope.SetNameScope(swipeMenu, new NameScope());
                swipeMenu.SetBinding(Controls.HorizontalSwipeContextMenu.SwipeToTheLeftCommandProperty, new Binding("SwipeDeleteCommand"));

                var deleteSwipeItem = new SwipeItemView();
                deleteSwipeItem.SetBinding(SwipeItemView.CommandProperty, new Binding("DeleteCommand"));

                var deleteItemLayout = new StackLayout();
                deleteItemLayout.BackgroundColor = (Color)GetStaticResource("keySelectedRed");
                deleteItemLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
                deleteItemLayout.SetValue(StackLayout.SpacingProperty, 0d);
                // The revealed delete panel is 80 units wide and right-aligned, with the icon
                // above the label and no spacing between them.
                deleteItemLayout.SetValue(VisualElement.WidthRequestProperty, 80d);

                var deleteIcon = new Controls.SvgImageButton();
                deleteIcon.HeightRequest = (double)GetStaticResource("key34_42");
                deleteIcon.SetValue(Controls.SvgImageButton.ImageProperty, Icons.csDELETE_ICON);
                deleteIcon.ImageHeight = (double)GetStaticResource("key28_36");
                deleteIcon.ImageWidth = (double)GetStaticResource("key28_36");
                // The icon is input transparent and shows only the image, so a tap anywhere on the
                // panel reaches the swipe item's DeleteCommand.
                deleteIcon.SetValue(VisualElement.InputTransparentProperty, true);
                deleteIcon.SetValue(Controls.SvgImageButton.IsShowOnlyImageWithoutGesturesProperty, true);
                deleteIcon.SetValue(Controls.SvgImageButton.TintColorProperty, Color.White);
                deleteIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.EndAndExpand);
                deleteIcon.WidthRequest = (double)GetStaticResource("key34_42");
                deleteItemLayout.Children.Add(deleteIcon);

                var deleteLabel = new Label();
                deleteLabel.FontSize = (double)GetStaticResource("key13_15");
                deleteLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                deleteLabel.Style = (Style)GetStaticResource("keyLabelBold");
                // The extension yields a binding rather than a fixed string, so the label shows
                // the translation for this key. A null service provider is passed to ProvideValue.
                var removeText = new TranslateExtension { Key = "fs_s.remove" };
                deleteLabel.SetBinding(Label.TextProperty, ((IMarkupExtension<BindingBase>)removeText).ProvideValue(null));
                deleteLabel.SetValue(Label.TextColorProperty, Color.White);
                deleteLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.StartAndExpand);
                deleteItemLayout.Children.Add(deleteLabel);

                deleteSwipeItem.SetValue(ContentView.ContentProperty, deleteItemLayout);
                ((SwipeItems)swipeMenu.GetValue(Controls.HorizontalSwipeContextMenu.RightItemsProperty)).Add(deleteSwipeItem);

                var rootLayout = new StackLayout();
                rootLayout.SetValue(StackLayout.SpacingProperty, 0d);

                var itemGrid = new Controls.Grid();
                itemGrid.Padding = (Thickness)GetStaticResource("keyThickness24");
                itemGrid.SetValue(Controls.Grid.AnimationProperty, default(AnimationTypes));
                itemGrid.SetValue(VisualElement.BackgroundColorProperty, Color.White);
                // The content column takes the remaining width, and column 1 is fixed at 30 to
                // match the checkbox's 30-unit width.
                itemGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*, 30"));
                itemGrid.SetValue(Grid.ColumnSpacingProperty, 6d);
                itemGrid.SetBinding(Controls.Grid.CommandProperty, new Binding("TapCheckboxCommand"));
                // Row 0 is the 22-unit title, row 1 the sub-description at its natural height, and
                // row 2 the 30-unit document links.
                itemGrid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("22,Auto,30"));
                itemGrid.SetValue(Grid.RowSpacingProperty, 6d);

                // The background follows IsChecked: white when unchecked, HeaderBackground when
                // checked. The white set above covers the state before either trigger applies.
                var uncheckedTrigger = new DataTrigger(typeof(Grid)) {
                    Binding = new Binding("IsChecked"),
                    Value = "False"
                };
                uncheckedTrigger.Setters.Add(new Setter {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = Color.White
                });
                itemGrid.Triggers.Add(uncheckedTrigger);

                var checkedTrigger = new DataTrigger(typeof(Grid)) {
                    Binding = new Binding("IsChecked"),
                    Value = "True"
                };
                checkedTrigger.Setters.Add(new Setter {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = GetStaticResource("HeaderBackground")
                });
                itemGrid.Triggers.Add(checkedTrigger);

                var titleLabel = new Controls.Label();
                titleLabel.SetValue(Grid.RowProperty, 0);
                titleLabel.SetValue(Grid.ColumnProperty, 0);
                titleLabel.SetValue(View.MarginProperty, new Thickness(4d, 0d, 0d, 0d));
                titleLabel.SetBinding(Element.AutomationIdProperty, new Binding("AutomationId"));
                titleLabel.SetBinding(Controls.Label.CommandProperty, new Binding("SelectCommand"));
                titleLabel.FontFamily = (string)GetStaticResource("keyBoldEltezaRoman");
                titleLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand);
                titleLabel.Style = (Style)GetStaticResource("key16_20Label");
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
                titleLabel.TextColor = (Color)GetStaticResource("keyFilterColor");
                titleLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);

                // Without a subtitle, the title spans rows 0 and 1 and centres vertically. The
                // same flag also hides the PDF link in row 2.
                var noSubTitleTrigger = new DataTrigger(typeof(Label)) {
                    Binding = new Binding("IsVisibleSubTitle"),
                    Value = "False"
                };
                noSubTitleTrigger.Setters.Add(new Setter {
                    Property = Grid.RowSpanProperty,
                    Value = 2
                });
                noSubTitleTrigger.Setters.Add(new Setter {
                    Property = View.VerticalOptionsProperty,
                    Value = LayoutOptions.Center
                });
                titleLabel.Triggers.Add(noSubTitleTrigger);
                itemGrid.Children.Add(titleLabel);

                var subDescriptionLabel = new Label();
                subDescriptionLabel.SetValue(Grid.RowProperty, 1);
                subDescriptionLabel.SetValue(Grid.ColumnProperty, 0);
                subDescriptionLabel.SetValue(View.MarginProperty, new Thickness(4d, 0d, 0d, 0d));
                subDescriptionLabel.SetValue(Element.AutomationIdProperty, AutomationIDs.csItemSubDescriptionID);
                subDescriptionLabel.FontFamily = (string)GetStaticResource("keyEltezaRoman");
                subDescriptionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisibleSubDescription"));
                subDescriptionLabel.SetValue(Label.LineHeightProperty, 1.4);
                subDescriptionLabel.Style = (Style)GetStaticResource("key14_18Label");
                subDescriptionLabel.SetBinding(Label.TextProperty, new Binding("SubDescription"));
                subDescriptionLabel.TextColor = (Color)GetStaticResource("keyFilterColor");
                subDescriptionLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                itemGrid.Children.Add(subDescriptionLabel);

                var checkBox = new Controls.SvgCheckBox();
                checkBox.SetValue(Grid.RowProperty, 0);
                // The checkbox spans rows 0 and 1 in the fixed right column. IsChecked is two-way,
                // so toggling it writes back to the item and drives the background triggers.
                checkBox.SetValue(Grid.RowSpanProperty, 2);
                checkBox.SetValue(Grid.ColumnProperty, 1);
                // An elevation of 10 draws the checkbox above its siblings on Android.
                checkBox.SetValue(AndroidSpecific.VisualElement.ElevationProperty, (float?)10f);
                checkBox.SetBinding(Element.AutomationIdProperty, new Binding("AutomationIDCheckBox"));
                checkBox.CheckboxHeight = (double)GetStaticResource("key20_28");
                checkBox.CheckboxWidth = (double)GetStaticResource("key20_28");
                checkBox.SetValue(Controls.SvgCheckBox.CheckedImageProperty, Icons.csCHECKED_CHECKBOX_RED_ICON);
                checkBox.SetValue(VisualElement.HeightRequestProperty, 30d);
                checkBox.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
                checkBox.SetBinding(Controls.SvgCheckBox.IsCheckedProperty, new Binding("IsChecked", BindingMode.TwoWay));
                checkBox.SetBinding(Controls.SvgCheckBox.IsEnabledProperty, new Binding("IsEnabled"));
                checkBox.Style = (Style)GetStaticResource("CommonSvgCheckBox");
                checkBox.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
                checkBox.SetValue(VisualElement.WidthRequestProperty, 30d);
                itemGrid.Children.Add(checkBox);

                var documentsGrid = new Grid();
                documentsGrid.SetValue(Grid.RowProperty, 2);
                documentsGrid.SetValue(Grid.ColumnProperty, 0);
                documentsGrid.SetValue(Grid.ColumnSpanProperty, 2);
                // The two links split the width 40/60. For example, 300 units gives 120 for the
                // PDF link and 180 for the approval link.
                documentsGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("4*,6*"));
                documentsGrid.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);

                var pdfLayout = new Controls.StackLayout();
                pdfLayout.SetValue(Grid.ColumnProperty, 0);
                pdfLayout.SetValue(View.MarginProperty, new Thickness(4d, 0d, 0d, 0d));
                pdfLayout.SetValue(AndroidSpecific.VisualElement.ElevationProperty, (float?)10f);
                pdfLayout.SetBinding(Controls.StackLayout.CommandProperty, new Binding("PDFNavigationCommand"));
                pdfLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                // This link shares IsVisibleSubTitle with the title's row-span trigger, so hiding
                // it also collapses the title onto two rows.
                pdfLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisibleSubTitle"));
                pdfLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);

                var pdfIcon = new Controls.SvgImage();
                pdfIcon.HeightRequest = (double)GetStaticResource("keyHeaderImageHeight");
                pdfIcon.SetValue(Controls.SvgImage.IsShowOnlyImageWithoutGesturesProperty, true);
                pdfIcon.SetValue(FFImageLoading.Forms.CachedImage.SourceProperty, (ImageSource)Icons.csPDF_ICON);
                pdfIcon.TintColor = (Color)GetStaticResource("keyGreyDisabledColor");
                pdfIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                pdfIcon.WidthRequest = (double)GetStaticResource("keyHeaderImageHeight");
                pdfLayout.Children.Add(pdfIcon);

                var pdfNameLabel = new Controls.Label();
                pdfNameLabel.SetValue(View.MarginProperty, new Thickness(2d, 0d, 0d, 0d));
                pdfNameLabel.SetBinding(Element.AutomationIdProperty, new Binding("SubTitleAutomationID"));
                pdfNameLabel.FontFamily = (string)GetStaticResource("keyBoldEltezaRoman");
                pdfNameLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                // The label is disabled, leaving the surrounding layout's PDFNavigationCommand as
                // the tap action. Long names are cut to one line with an ellipsis.
                pdfNameLabel.SetValue(VisualElement.IsEnabledProperty, false);
                pdfNameLabel.SetValue(Label.LineBreakModeProperty, LineBreakMode.TailTruncation);
                pdfNameLabel.SetValue(Label.MaxLinesProperty, 1);
                pdfNameLabel.SetValue(VisualElement.MinimumHeightRequestProperty, 20d);
                pdfNameLabel.Style = (Style)GetStaticResource("key16_20Label");
                pdfNameLabel.SetBinding(Label.TextProperty, new Binding("PdfName"));
                pdfNameLabel.TextColor = (Color)GetStaticResource("keyBurgundyColor");
                pdfNameLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                pdfLayout.Children.Add(pdfNameLabel);
                documentsGrid.Children.Add(pdfLayout);

                var approvalPdfLayout = new Controls.StackLayout();
                approvalPdfLayout.SetValue(Grid.ColumnProperty, 1);
                approvalPdfLayout.SetValue(AndroidSpecific.VisualElement.ElevationProperty, (float?)10f);
                approvalPdfLayout.SetBinding(Controls.StackLayout.CommandProperty, new Binding("ApprovalPDFNavigationCommand"));
                approvalPdfLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                // The approval link's visibility is independent of the PDF link and follows
                // IsVisibleDescription.
                approvalPdfLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisibleDescription"));
                approvalPdfLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);

                var approvalPdfIcon = new Controls.SvgImage();
                approvalPdfIcon.HeightRequest = (double)GetStaticResource("keyHeaderImageHeight");
                approvalPdfIcon.SetValue(Controls.SvgImage.IsShowOnlyImageWithoutGesturesProperty, true);
                approvalPdfIcon.SetValue(FFImageLoading.Forms.CachedImage.SourceProperty, (ImageSource)Icons.csPDF_ICON);
                approvalPdfIcon.TintColor = (Color)GetStaticResource("keyGreyDisabledColor");
                approvalPdfIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                approvalPdfIcon.WidthRequest = (double)GetStaticResource("keyHeaderImageHeight");
                approvalPdfLayout.Children.Add(approvalPdfIcon);

                var approvalPdfNameLabel = new Controls.Label();
                approvalPdfNameLabel.SetValue(View.MarginProperty, new Thickness(2d, 0d, 0d, 0d));
                approvalPdfNameLabel.SetBinding(Element.AutomationIdProperty, new Binding("ApprovalPDFAutomationID"));
                approvalPdfNameLabel.FontFamily = (string)GetStaticResource("keyBoldEltezaRoman");
                approvalPdfNameLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                approvalPdfNameLabel.SetValue(Controls.Label.IsApplyHeightRequestFromWidthProperty, true);
                approvalPdfNameLabel.SetValue(VisualElement.IsEnabledProperty, false);
                approvalPdfNameLabel.SetValue(Label.LineBreakModeProperty, LineBreakMode.TailTruncation);
                approvalPdfNameLabel.SetValue(Label.MaxLinesProperty, 1);
                approvalPdfNameLabel.SetValue(VisualElement.MinimumHeightRequestProperty, 20d);
                approvalPdfNameLabel.Style = (Style)GetStaticResource("key16_20Label");
                approvalPdfNameLabel.SetBinding(Label.TextProperty, new Binding("Description"));
                approvalPdfNameLabel.TextColor = (Color)GetStaticResource("keyBurgundyColor");
                approvalPdfNameLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                approvalPdfLayout.Children.Add(approvalPdfNameLabel);
                documentsGrid.Children.Add(approvalPdfLayout);

                itemGrid.Children.Add(documentsGrid);
                rootLayout.Children.Add(itemGrid);

                var separator = new BoxView();
                // The separator sits inside the swipe content, so it moves with the row when the
                // row is swiped.
                separator.Style = (Style)GetStaticResource("Separator2");
                rootLayout.Children.Add(separator);

                swipeMenu.InternalContent = rootLayout;
                return swipeMenu;
            }

            /// <summary>
            /// Resolves a static resource by key, checking each parent in order. A visual element
            /// is searched through its Resources, and a resource dictionary is searched directly.
            /// Only a value found in the application dictionary passes through ForThisPlatform; a
            /// match in a parent is returned as stored. If no match is found, it throws
            /// KeyNotFoundException naming the key.
            /// </summary>
            private object GetStaticResource(string key) {
                foreach (var parent in parentValues) {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var elementValue))
                        return elementValue;
                    if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out var dictionaryValue))
                        return dictionaryValue;
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                    return ForThisPlatform(applicationValue);
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
