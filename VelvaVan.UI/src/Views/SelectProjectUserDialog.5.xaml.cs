/*
 * Builds, in code, the item view for one project in the selection list. The view is an expander
 * whose header grid holds a tappable row (radio button, title, unread dot), a chevron and a
 * loading indicator, and a separator. Its content lists the project's levels. Every style value
 * comes from FindResource, which searches the parentValues providers and then the application
 * dictionary, and throws when neither has the key. Bindings resolve against the project item,
 * except the select command, which is taken from the dialog's view model.
 */
using System.Collections.Generic;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Helpers;
using FFImageLoading.Forms;
using VelvaVan.Core.Constants;
using Pelvilix.MVVM.Views.Controls;
using Pelvilix.MVVM.Views.Animations;
using VelvaVan.UI.ViewModels.Base;

namespace VelvaVan.UI.Views
{
    public partial class SelectProjectUserDialog : BaseApplicationPage<SelectProjectUserDialogViewModel>, ISelectProjectUserDialogView, Pelvilix.Services.Contracts.IView
    {
        private sealed partial class ProjectItemTemplate
        {
            /// <summary>
            /// Creates a new, unshared element tree on each call, so each list item gets its own
            /// expander and header controls.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var expander = new Pelvilix.MVVM.Views.Controls.Expander();
                expander.SetBinding(Xamarin.CommunityToolkit.UI.Views.Expander.IsExpandedProperty, new Binding("IsExpanded"));
                expander.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));

                // Column 0 stretches for the select row and column 1 is a fixed 56 for the chevron
                // and loading indicator. Row 0's height comes from the item-height resource, and
                // row 1 is a one-unit strip for the separator.
                var grid = new Grid
                {
                    BackgroundColor = Color.White,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = new GridLength(56) }
                    },
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = (GridLength)FindResource("keyListItemHeigth") },
                        new RowDefinition { Height = new GridLength(1) }
                    }
                };

                var selectLayout = new Pelvilix.MVVM.Views.Controls.StackLayout
                {
                    AutomationId = AutomationIDs.csSelectProject,
                    Margin = (Thickness)FindResource("keyLeftAndRightThickness"),
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 2
                };
                Grid.SetRow(selectLayout, 0);
                Grid.SetColumn(selectLayout, 0);
                // The item's own binding context is the project, so the command is looked up on
                // the nearest ancestor whose context is a SelectProjectUserDialogViewModel. The
                // parameter "." then hands that project item to the command.
                selectLayout.SetBinding(Pelvilix.MVVM.Views.Controls.StackLayout.CommandProperty, new Binding("SelectCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(SelectProjectUserDialogViewModel))));
                selectLayout.SetBinding(Pelvilix.MVVM.Views.Controls.StackLayout.CommandParameterProperty, new Binding("."));
                // When the levels expander is hidden, the chevron is hidden too, so the select row
                // takes column 1's 56 units as well and spans the full width.
                selectLayout.Triggers.Add(new DataTrigger(typeof(Xamarin.Forms.StackLayout))
                {
                    Binding = new Binding("IsLevelsExpanderVisible"),
                    Value = false,
                    Setters =
                    {
                        new Setter { Property = Grid.ColumnSpanProperty, Value = 2 }
                    }
                });

                // Every size setting reads the same resource, so height, width and the drawn radio
                // button stay square. FindResource returns object, and each (double) cast unboxes
                // it, which throws unless the stored value is a boxed double.
                var radioButton = new SvgRadioButton
                {
                    HeightRequest = (double)FindResource("key32_40"),
                    HorizontalOptions = LayoutOptions.Start,
                    MinimumWidthRequest = (double)FindResource("key32_40"),
                    RadioButtonHeight = (double)FindResource("key32_40"),
                    RadioButtonWidth = (double)FindResource("key32_40"),
                    Style = (Style)FindResource("CommonSvgRadioButton"),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = (double)FindResource("key32_40")
                };
                Grid.SetRow(radioButton, 0);
                Grid.SetColumn(radioButton, 0);
                radioButton.SetBinding(Element.AutomationIdProperty, new Binding("AutomationIdRadioButton"));
                radioButton.SetBinding(SvgRadioButton.IsSelectedProperty, new Binding("IsSelected"));
                selectLayout.Children.Add(radioButton);

                var titleLabel = new Label
                {
                    Margin = new Thickness(12, 0, 0, 0),
                    FontFamily = (string)FindResource("keyEltezaRoman"),
                    HorizontalOptions = LayoutOptions.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Style = (Style)FindResource("key16_20Label"),
                    VerticalOptions = LayoutOptions.Center
                };
                // The title is disabled while the item is busy. The "Disabled" visual state below
                // then greys its text, and "Normal" restores the filter color.
                titleLabel.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsBusy", converter: (IValueConverter)FindResource("keyInverseBoolConverter")));
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
                VisualStateManager.SetVisualStateGroups(titleLabel, new VisualStateGroupList
                {
                    new VisualStateGroup
                    {
                        Name = "CommonStates",
                        States =
                        {
                            new VisualState
                            {
                                Name = "Normal",
                                Setters =
                                {
                                    new Setter
                                    {
                                        Property = Label.TextColorProperty,
                                        Value = FindResource("keyFilterColor")
                                    }
                                }
                            },
                            new VisualState
                            {
                                Name = "Disabled",
                                Setters =
                                {
                                    new Setter
                                    {
                                        Property = Label.TextColorProperty,
                                        Value = FindResource("keyGreyDisabledColor")
                                    }
                                }
                            }
                        }
                    }
                });
                selectLayout.Children.Add(titleLabel);

                // Draws a 10 by 10 red dot, an ellipse of radius 5 centred at (5, 5). A top margin
                // of 12 and a TranslationY of -5 place it 7 units below the top of the row, near
                // the top of the title text. It shows only while HasUnread is true.
                var unreadIndicator = new Path
                {
                    Margin = new Thickness(0, 12, 0, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    StrokeThickness = 0,
                    TranslationY = -5,
                    VerticalOptions = LayoutOptions.Start,
                    Fill = new SolidColorBrush
                    {
                        Color = (Color)FindResource("keySelectedRed")
                    },
                    Data = new EllipseGeometry
                    {
                        Center = new Point(5, 5),
                        RadiusX = 5,
                        RadiusY = 5
                    }
                };
                unreadIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasUnread"));
                selectLayout.Children.Add(unreadIndicator);
                grid.Children.Add(selectLayout);

                // The chevron is created disabled, so it only shows the expansion state and does
                // not handle taps itself.
                var chevronButton = new SvgImageButton
                {
                    Margin = (Thickness)FindResource("keyThickness11"),
                    HeightRequest = 40,
                    HorizontalOptions = LayoutOptions.End,
                    ImageHeight = (double)FindResource("key28_32"),
                    ImageWidth = (double)FindResource("key28_32"),
                    IsEnabled = false,
                    TintColor = (Color)FindResource("keyDarkGrey"),
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 40
                };
                Grid.SetRow(chevronButton, 0);
                Grid.SetColumn(chevronButton, 1);
                chevronButton.SetValue(SvgImageButton.AnimationProperty, AnimationTypes.None);
                chevronButton.SetValue(SvgImageButton.ImageProperty, Icons.csCHEVRON_DOWN_ICON);
                chevronButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLevelsExpanderVisible"));
                // Both triggers bind to the enclosing Expander's IsExpanded. Expanded turns the
                // chevron 180 degrees to point up, and collapsed sets it back to 0.
                chevronButton.Triggers.Add(new DataTrigger(typeof(SvgImageButton))
                {
                    Binding = new Binding("IsExpanded", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Pelvilix.MVVM.Views.Controls.Expander))),
                    Value = true,
                    Setters =
                    {
                        new Setter { Property = VisualElement.RotationProperty, Value = 180d }
                    }
                });
                chevronButton.Triggers.Add(new DataTrigger(typeof(SvgImageButton))
                {
                    Binding = new Binding("IsExpanded", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Pelvilix.MVVM.Views.Controls.Expander))),
                    Value = false,
                    Setters =
                    {
                        new Setter { Property = VisualElement.RotationProperty, Value = 0d }
                    }
                });
                grid.Children.Add(chevronButton);

                // Shares column 1 with the chevron, so both are drawn in the same 56-wide cell at
                // the right edge of the header.
                var loadingIndicator = new LoadingIndicator
                {
                    Margin = new Thickness(0, 0, 12, 0),
                    HeightRequest = 16,
                    HorizontalOptions = LayoutOptions.End,
                    WidthRequest = 16
                };
                Grid.SetRow(loadingIndicator, 0);
                Grid.SetColumn(loadingIndicator, 1);
                grid.Children.Add(loadingIndicator);

                // Spans both columns so the line runs the full width under the header.
                var separator = new BoxView
                {
                    Style = (Style)FindResource("Separator")
                };
                Grid.SetRow(separator, 1);
                Grid.SetColumn(separator, 0);
                Grid.SetColumnSpan(separator, 2);
                grid.Children.Add(separator);

                expander.Header = grid;

                var stackLayout = new Xamarin.Forms.StackLayout
                {
                    BackgroundColor = (Color)FindResource("keyGrayBackgroundColor"),
                    Spacing = 0
                };
                // BindableLayout adds one child per entry in Levels, and the selector resource
                // picks the template for each level. The selector is set before the items source,
                // so it is already in place when the children are created.
                stackLayout.SetValue(BindableLayout.ItemTemplateSelectorProperty, FindResource("keyDataTemplateSelector"));
                stackLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Levels"));
                expander.Content = stackLayout;

                return expander;
            }

            /// <summary>
            /// Providers are tried in parentValues order, and the first one holding the key wins,
            /// so earlier entries shadow later ones. A provider is queried only when it reports
            /// IsResourcesCreated.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is IResourcesProvider provider && provider.IsResourcesCreated && provider.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }

                // With no current application, or no key there, the lookup falls through to the
                // exception, so a misspelled key fails when the template is built rather than
                // producing a silently unstyled item.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                {
                    return applicationValue;
                }

                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
