/*
 * Builds one product card in code and returns it as a plain object: a frame around a two-row,
 * two-column grid that holds an image, a title and a subtitle. Each child binds by property name
 * to members of ProductViewModel, so its data comes from whatever binding context the returned
 * frame receives. Most sizes, spans, fonts and colors come through FindResource, which throws for
 * any key that is absent from both the page and the application resources.
 */
using System.Collections.Generic;
using VelvaVan.UI.ViewModels;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Pelvilix.MVVM.Views.Controls;
using Frame = Xamarin.Forms.Frame;
using Grid = Xamarin.Forms.Grid;
using Label = Xamarin.Forms.Label;

namespace VelvaVan.UI.Views
{
    public partial class SolutionDetailsView : BaseModalPage<SolutionDetailsViewModel>
    {
        /// <summary>
        /// Every call builds a new, independent tree with nothing cached, so every resource lookup
        /// runs again on each call and a missing key fails right here.
        /// </summary>
        object LoadDataTemplate()
        {
            var frame = new Frame();
            // Thickness is left, top, right, bottom, so the frame insets its content by 4 on the
            // left and top and 2 on the right and bottom.
            frame.SetValue(Frame.PaddingProperty, new Thickness(4, 4, 2, 2));
            frame.SetValue(Frame.BorderColorProperty, FindResource<Color>("LightGray"));
            frame.SetValue(Frame.HasShadowProperty, false);
            var grid = new Grid();
            grid.SetValue(Grid.PaddingProperty, new Thickness(0));
            grid.SetValue(Grid.ColumnSpacingProperty, 0d);
            grid.SetValue(Grid.HorizontalOptionsProperty, LayoutOptions.Fill);
            grid.SetValue(Grid.RowSpacingProperty, 0d);
            // Fixed rows of 44 and 34 make the grid 78 tall, and with the frame's 4 + 2 vertical
            // padding the card is 84 tall.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(34) });
            // The first column is a fixed 45 wide for the image, and the star column gives all
            // remaining width to the text.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var fastImageLoadingImage = new SvgImage();
            fastImageLoadingImage.SetValue(Grid.RowProperty, 0);
            fastImageLoadingImage.SetValue(Grid.RowSpanProperty, FindResource<int>("key1_2Int"));
            fastImageLoadingImage.SetValue(Grid.ColumnProperty, 0);
            fastImageLoadingImage.SetValue(Grid.ColumnSpanProperty, FindResource<int>("key1_2Int"));
            // AspectFit keeps the image's proportions within the requested width and height.
            fastImageLoadingImage.SetValue(CachedImage.AspectProperty, Aspect.AspectFit);
            fastImageLoadingImage.HeightRequest = FindResource<double>("key44_78");
            fastImageLoadingImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
            // The binding path is only the property name, so it resolves against whatever object
            // becomes the binding context.
            fastImageLoadingImage.SetBinding(CachedImage.SourceProperty, nameof(ProductViewModel.Image));
            fastImageLoadingImage.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            fastImageLoadingImage.WidthRequest = FindResource<double>("key44_78");
            grid.Children.Add(fastImageLoadingImage);
            var label = new Label();
            label.SetValue(Grid.RowProperty, 0);
            label.SetValue(Grid.ColumnProperty, 1);
            label.SetValue(Label.FontAttributesProperty, new FontAttributesConverter().ConvertFromInvariantString("Bold"));
            label.SetValue(Label.FontFamilyProperty, FindResource<string>("keyBoldEltezaRoman"));
            // The label is centered in its column, so End alignment only shows once the title
            // wraps.
            label.SetValue(Label.HorizontalOptionsProperty, LayoutOptions.Center);
            label.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("End"));
            label.SetValue(Label.LineBreakModeProperty, LineBreakMode.WordWrap);
            // With WordWrap, the title breaks on words and is cut off after its second line.
            label.SetValue(Label.MaxLinesProperty, 2);
            // Values set directly with SetValue win over the style's setters whatever the order,
            // so the explicit font, color and alignment above and below stay in effect.
            label.SetValue(NavigableElement.StyleProperty, FindResource<Style>("key16_20Label"));
            label.SetBinding(Label.TextProperty, nameof(ProductViewModel.Title));
            label.SetValue(Label.TextColorProperty, Color.Black);
            label.SetValue(Label.VerticalOptionsProperty, LayoutOptions.Center);
            grid.Children.Add(label);
            var label0 = new Label();
            label0.SetValue(Grid.RowProperty, 1);
            // Column, span, margin and alignment all come from resources, so the resource
            // dictionaries decide where the subtitle sits.
            label0.SetValue(Grid.ColumnProperty, FindResource<int>("key0_1Int"));
            label0.SetValue(Grid.ColumnSpanProperty, FindResource<int>("key2_1Int"));
            label0.SetValue(View.MarginProperty, FindResource<Thickness>("keyThickness21"));
            label0.SetValue(Label.FontFamilyProperty, FindResource<string>("keyEltezaRoman"));
            label0.SetValue(View.HorizontalOptionsProperty, FindResource<LayoutOptions>("keyLayoutOptions1"));
            label0.SetValue(Label.HorizontalTextAlignmentProperty, FindResource<TextAlignment>("keyTextAlignment1"));
            label0.SetValue(Label.LineBreakModeProperty, LineBreakMode.WordWrap);
            label0.SetValue(Label.MaxLinesProperty, 2);
            label0.SetValue(NavigableElement.StyleProperty, FindResource<Style>("key14_18Label"));
            label0.SetBinding(Label.TextProperty, nameof(ProductViewModel.SubTitle));
            label0.SetValue(Label.TextColorProperty, FindResource<Color>("keyFilterColor"));
            label0.SetValue(Label.VerticalOptionsProperty, LayoutOptions.Center);
            // AdaptiveTrigger picks the state with the largest MinWindowWidth that the window
            // still meets. A 700-wide window gets smallDisplay (font 14), and a 1000-wide window
            // gets bigDisplay (font 18, margin 0).
            var smallDisplayVisualState = new VisualState();
            smallDisplayVisualState.Name = "smallDisplay";
            var smallDisplayVisualState0 = new AdaptiveTrigger();
            smallDisplayVisualState0.SetValue(AdaptiveTrigger.MinWindowWidthProperty, 0d);
            smallDisplayVisualState.StateTriggers.Add(smallDisplayVisualState0);
            var setter = new Setter();
            setter.Property = Label.FontSizeProperty;
            setter.Value = new FontSizeConverter().ConvertFromInvariantString("14");
            smallDisplayVisualState.Setters.Add(setter);
            var setter0 = new Setter();
            setter0.Property = View.MarginProperty;
            // The cast resolves OnIdiom once, at build time. A phone gets 8 on the left and right,
            // and a tablet gets 40 on the left; any other idiom gets a zero Thickness because no
            // Default is given.
            setter0.Value = (Thickness) new OnIdiom<Thickness>
            {
                Phone = new Thickness(8, 0),
                Tablet = new Thickness(40, 0, 0, 0),
            };
            smallDisplayVisualState.Setters.Add(setter0);
            VisualStateManager.GetVisualStateGroups(label0).Add(new VisualStateGroup
            {
                States =
                {
                    smallDisplayVisualState,
                    new VisualState
                    {
                        Name = "bigDisplay",
                        StateTriggers =
                        {
                            new AdaptiveTrigger
                            {
                                MinWindowWidth = 800,
                            }
                        },
                        Setters =
                        {
                            new Setter
                            {
                                Property = Label.FontSizeProperty,
                                Value = new FontSizeConverter().ConvertFromInvariantString("18"),
                            },
                            new Setter
                            {
                                Property = View.MarginProperty,
                                Value = new Thickness(0),
                            },
                        },
                    },
                },
            });
            grid.Children.Add(label0);
            // Frame is a ContentView, so the grid becomes the frame's single content.
            frame.SetValue(ContentView.ContentProperty, grid);
            return frame;
        }

        /// <summary>
        /// Looks up a resource on the page first, then falls back to the application dictionary
        /// (its merged dictionaries included). A missing key in both throws, and a stored value of
        /// another type throws on the cast; a value kept per platform gives this platform's.
        /// </summary>
        T FindResource<T>(string key)
        {
            if ((Resources == null || !Resources.TryGetValue(key, out var value)) && !Application.Current.Resources.TryGetValue(key, out value))
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            // A plain (T) cast on an object would not call OnPlatform's implicit conversion, so
            // the pattern match comes first and converts to this platform's value.
            return value is OnPlatform<T> onPlatform ? onPlatform : (T) value;
        }
    }
}
