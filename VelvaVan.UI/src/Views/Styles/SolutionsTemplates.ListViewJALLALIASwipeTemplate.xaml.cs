/*
 * Builds the controls for one swipeable list row and returns them as a single
 * HorizontalSwipeContextMenu. The menu has a right-side swipe item holding a delete panel. Its
 * main content is a white card (title, checkbox, a bound feature list and two PDF links) followed
 * by a separator. LoadDataTemplate creates every control up front, configures each one and adds it
 * to its parent. Along the way it binds properties to members of TypicalViewModelItem and fills
 * styles, colours and sizes from static resources. Each resource lookup gets a service provider
 * from CreateServiceProvider, whose target chain is the element, its enclosing controls and then
 * the inherited parentValues, joined by ConcatParentValues. The parentValues and root fields must
 * be set before LoadDataTemplate runs, and both are passed on to the FeatureRowTemplate loader
 * that builds each feature row.
 */
#pragma warning disable
namespace VelvaVan.UI.Views.Styles {
    using System;
    using System.Reflection;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
    using FFImageLoading.Forms;
    using Xamarin.CommunityToolkit.ObjectModel;
    using Pelvilix.MVVM.ViewModels;
    using Xamarin.Forms.Internals;
    using System.IO;
    using Xamarin.Forms.Shapes;
    using System.ComponentModel;
    using Color = Xamarin.Forms.Color;
    using VelvaVan.Core.Constants;
    using VelvaVan.UI.DataTemplateSelectors;
    using VelvaVan.UI.ViewModels;
    using Pelvilix.MVVM.AttachedProperties;
    using Pelvilix.MVVM.Extensions;
    using Pelvilix.MVVM.Views.Controls;

    public partial class SolutionsTemplates : global::Xamarin.Forms.ResourceDictionary {
        private sealed partial class ListViewJALLALIASwipeTemplate {
            /// <summary>
            /// Objects that enclose this template from outside, appended after the local chain in
            /// every resource lookup and in the chain given to the nested feature loader. It must
            /// be assigned before LoadDataTemplate runs: ConcatParentValues reads its Length, so an
            /// unset array throws NullReferenceException at the first static resource lookup,
            /// before any control is returned.
            /// </summary>
            internal object[] parentValues;

            /// <summary>
            /// The resource dictionary this template belongs to. Within this class it is not read
            /// for any lookup; it is only forwarded unchanged to the nested FeatureRowTemplate
            /// loader when the feature list's template is wired up.
            /// </summary>
            internal SolutionsTemplates root;

            /// <summary>
            /// Returns a new HorizontalSwipeContextMenu on every call, so rows built from it share
            /// no controls, bindings or name scope; the only instance state it reads is
            /// parentValues and root. Its Func&lt;object&gt; shape is the same one assigned to a
            /// DataTemplate's LoadTemplate further down for the nested feature loader. Each control
            /// is configured and given its children before it is added to its own parent. The swipe
            /// items are filled first, and the main content is attached through InternalContent as
            /// the very last step before returning.
            /// </summary>
            internal object LoadDataTemplate() {
                // All controls, markup extensions, setters and triggers are constructed here first
                // and only connected below. None of them is part of the row until it is added to a
                // parent, so this block only decides which objects exist, not how they are
                // arranged.
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_2 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_3 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_10 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_11 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_12 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_13 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_14 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Pelvilix.MVVM.Views.Controls.SvgImageButton SvgImageButton_1 = new global::Pelvilix.MVVM.Views.Controls.SvgImageButton();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_15 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_16 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Pelvilix.MVVM.Extensions.TranslateExtension TranslateExtension_1 = new global::Pelvilix.MVVM.Extensions.TranslateExtension();
                global::Xamarin.Forms.Label Label_1 = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.StackLayout StackLayout_1 = new global::Xamarin.Forms.StackLayout();
                // The swipe item that holds the delete panel; it is added to the menu's right
                // items once its content is in place.
                global::Xamarin.Forms.SwipeItemView SwipeItemView_1 = new global::Xamarin.Forms.SwipeItemView();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_17 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_4 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_5 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Setter Setter_1 = new global::Xamarin.Forms.Setter();
                // Created for Grid because it is attached to the Triggers of the card grid below,
                // together with a second trigger of the same kind; the two differ only in the
                // IsChecked value they match and the background they apply.
                global::Xamarin.Forms.DataTrigger DataTrigger_1 = new global::Xamarin.Forms.DataTrigger(typeof(global::Xamarin.Forms.Grid));
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_6 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_19 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Setter Setter_2 = new global::Xamarin.Forms.Setter();
                global::Xamarin.Forms.DataTrigger DataTrigger_2 = new global::Xamarin.Forms.DataTrigger(typeof(global::Xamarin.Forms.Grid));
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_7 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_8 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_20 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_21 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_9 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_22 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Pelvilix.MVVM.Views.Controls.Label Label_2 = new global::Pelvilix.MVVM.Views.Controls.Label();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_10 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_23 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_24 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_11 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_12 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_25 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Pelvilix.MVVM.Views.Controls.SvgCheckBox SvgCheckBox_1 = new global::Pelvilix.MVVM.Views.Controls.SvgCheckBox();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_13 = new global::Xamarin.Forms.Xaml.BindingExtension();
                // Template for the feature list. It starts empty; its LoadTemplate is later
                // pointed at a FeatureRowTemplate loader, so its content is only built when the
                // feature stack asks it for a child.
                global::Xamarin.Forms.DataTemplate DataTemplate_1 = new global::Xamarin.Forms.DataTemplate();
                global::Xamarin.Forms.StackLayout StackLayout_2 = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_14 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_15 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_26 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_27 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_28 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Pelvilix.MVVM.Views.Controls.SvgImage SvgImage_1 = new global::Pelvilix.MVVM.Views.Controls.SvgImage();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_16 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_29 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_30 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_17 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_31 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Pelvilix.MVVM.Views.Controls.Label Label_3 = new global::Pelvilix.MVVM.Views.Controls.Label();
                global::Pelvilix.MVVM.Views.Controls.StackLayout StackLayout_3 = new global::Pelvilix.MVVM.Views.Controls.StackLayout();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_18 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_19 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_32 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_33 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_34 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Pelvilix.MVVM.Views.Controls.SvgImage SvgImage_2 = new global::Pelvilix.MVVM.Views.Controls.SvgImage();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_20 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_35 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_36 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension_21 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_37 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Pelvilix.MVVM.Views.Controls.Label Label_4 = new global::Pelvilix.MVVM.Views.Controls.Label();
                global::Pelvilix.MVVM.Views.Controls.StackLayout StackLayout_4 = new global::Pelvilix.MVVM.Views.Controls.StackLayout();
                global::Xamarin.Forms.Grid Grid_1 = new global::Xamarin.Forms.Grid();
                global::Pelvilix.MVVM.Views.Controls.Grid Grid_2 = new global::Pelvilix.MVVM.Views.Controls.Grid();
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension_38 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                global::Xamarin.Forms.BoxView BoxView_1 = new global::Xamarin.Forms.BoxView();
                global::Xamarin.Forms.StackLayout StackLayout_5 = new global::Xamarin.Forms.StackLayout();
                // Root of the row and the object returned. Every other control ends up below it,
                // either in its right swipe items or in the stack assigned to InternalContent.
                global::Pelvilix.MVVM.Views.Controls.HorizontalSwipeContextMenu HorizontalSwipeContextMenu_1 = new global::Pelvilix.MVVM.Views.Controls.HorizontalSwipeContextMenu();
                // One name scope for the whole row: it is attached to the root menu and passed
                // into every resource lookup's service provider. Because a new scope is made per
                // call, names registered while building one row stay within that row.
                global::Xamarin.Forms.Internals.NameScope nameScope = new global::Xamarin.Forms.Internals.NameScope();
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(HorizontalSwipeContextMenu_1, nameScope);
                // Swiping the row to the left runs the item's SwipeDeleteCommand. The Path string
                // is set next to the typed binding below; the typed getter is what actually reads
                // the value, without reflection.
                BindingExtension_2.Path = "SwipeDeleteCommand";
                // Typed binding from TypicalViewModelItem to ICommand with a null setter, so
                // values flow only from the item to the control and nothing can be written back.
                // The first lambda reads the property directly; the handler array holds one entry
                // pairing an accessor with the property name SwipeDeleteCommand.
                BindingExtension_2.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, global::System.Windows.Input.ICommand>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        // The true in the returned pair reports that the read
                                        // succeeded, so whatever the property holds, including
                                        // null, becomes the bound value instead of the binding's
                                        // fallback.
                                        return  (__BindingArgument.SwipeDeleteCommand, true);
                                    }), /* Setter */ null
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.SwipeDeleteCommand;
                                                     }),
                                                     "SwipeDeleteCommand"
                                                )
                                            }
                                        );
                // ProvideValue gets no service provider here: with a typed binding already
                // assigned, the extension hands back that binding and needs nothing from the
                // target chain, unlike the static resource lookups further down.
                global::Xamarin.Forms.BindingBase __binding_2__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_2).ProvideValue(null);
                // The binding source is the BindingContext the menu ends up with, which the typed
                // accessors require to be a TypicalViewModelItem.
                HorizontalSwipeContextMenu_1.SetBinding (global::Pelvilix.MVVM.Views.Controls.HorizontalSwipeContextMenu.SwipeToTheLeftCommandProperty, __binding_2__);
                // The swipe item's own command is bound to DeleteCommand, separate from the
                // menu-level SwipeDeleteCommand, so invoking the revealed delete panel and
                // completing the swipe can run different commands on the item.
                BindingExtension_3.Path = "DeleteCommand";
                BindingExtension_3.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, global::System.Windows.Input.ICommand>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.DeleteCommand, true);
                                    }), /* Setter */ null
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.DeleteCommand;
                                                     }),
                                                     "DeleteCommand"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_3__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_3).ProvideValue(null);
                SwipeItemView_1.SetBinding (global::Xamarin.Forms.SwipeItemView.CommandProperty, __binding_3__);
                // Key of the panel background colour. The lookup below receives the explicit chain
                // of the target and its future ancestors, innermost first, because at this point
                // StackLayout_1 is not yet inside the swipe item or the menu. The lookup walks
                // that list, then parentValues, for a dictionary holding the key. The two integers
                // only become the XmlLineInfo attached to the provider for error reporting.
                StaticResourceExtension_10.Key = "keySelectedRed";
                var StaticResourceExtension_10_Value = StaticResourceExtension_10.ProvideValue(CreateServiceProvider(new object [] {StackLayout_1, SwipeItemView_1, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.BackgroundColorProperty, nameScope, 721, 25));
                // Direct cast: if the resource under this key is not a Color, this throws
                // InvalidCastException and no row is returned.
                StackLayout_1.BackgroundColor = (global::Xamarin.Forms.Color)StaticResourceExtension_10_Value;
                // The delete panel is a fixed 80 units wide, aligned to the end of the swipe area,
                // with no spacing between the icon and the caption below it.
                StackLayout_1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
                StackLayout_1.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, 0d);
                StackLayout_1.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 80d);
                StaticResourceExtension_11.Key = "key34_42";
                // HeightRequest here and WidthRequest further down both come from key34_42, so the
                // button is square as long as that resource is one number. The cast unboxes, so
                // the resource must be a boxed double exactly; a boxed int under this key would
                // throw InvalidCastException.
                var StaticResourceExtension_11_Value = StaticResourceExtension_11.ProvideValue(CreateServiceProvider(new object [] {SvgImageButton_1, StackLayout_1, SwipeItemView_1, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.HeightRequestProperty, nameScope, 726, 29));
                SvgImageButton_1.HeightRequest = (double)StaticResourceExtension_11_Value;
                // The icon is a constant from VelvaVan.Core.Constants.Icons, set directly rather
                // than looked up, so it does not depend on any resource dictionary in the chain.
                SvgImageButton_1.SetValue(global::Pelvilix.MVVM.Views.Controls.SvgImageButton.ImageProperty, global::VelvaVan.Core.Constants.Icons.csDELETE_ICON);
                StaticResourceExtension_12.Key = "key28_36";
                // Image height and width share key28_36 as well, so the icon drawn inside the
                // button is square too, independently of the button's own size.
                var StaticResourceExtension_12_Value = StaticResourceExtension_12.ProvideValue(CreateServiceProvider(new object [] {SvgImageButton_1, StackLayout_1, SwipeItemView_1, HorizontalSwipeContextMenu_1}, global::Pelvilix.MVVM.Views.Controls.SvgImageButton.ImageHeightProperty, nameScope, 728, 29));
                SvgImageButton_1.ImageHeight = (double)StaticResourceExtension_12_Value;
                StaticResourceExtension_13.Key = "key28_36";
                var StaticResourceExtension_13_Value = StaticResourceExtension_13.ProvideValue(CreateServiceProvider(new object [] {SvgImageButton_1, StackLayout_1, SwipeItemView_1, HorizontalSwipeContextMenu_1}, global::Pelvilix.MVVM.Views.Controls.SvgImageButton.ImageWidthProperty, nameScope, 729, 29));
                SvgImageButton_1.ImageWidth = (double)StaticResourceExtension_13_Value;
                // InputTransparent stops the button from receiving touches, so a tap on the icon
                // reaches the swipe item beneath it and its DeleteCommand rather than the button.
                SvgImageButton_1.SetValue(global::Xamarin.Forms.VisualElement.InputTransparentProperty, true);
                SvgImageButton_1.SetValue(global::Pelvilix.MVVM.Views.Controls.SvgImageButton.IsShowOnlyImageWithoutGesturesProperty, true);
                // Icon tint is fixed to white, matching the caption's fixed white text; only the
                // panel background comes from a resource, so changing that resource does not
                // change these two colours.
                SvgImageButton_1.SetValue(global::Pelvilix.MVVM.Views.Controls.SvgImageButton.TintColorProperty, global::Xamarin.Forms.Color.White);
                // In this vertical stack, EndAndExpand on the icon and StartAndExpand on the
                // caption share the spare height between them. The icon is pushed to the bottom of
                // its share and the caption to the top of its share, so the two meet near the
                // middle of the panel.
                SvgImageButton_1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
                StaticResourceExtension_14.Key = "key34_42";
                var StaticResourceExtension_14_Value = StaticResourceExtension_14.ProvideValue(CreateServiceProvider(new object [] {SvgImageButton_1, StackLayout_1, SwipeItemView_1, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.WidthRequestProperty, nameScope, 734, 29));
                SvgImageButton_1.WidthRequest = (double)StaticResourceExtension_14_Value;
                StackLayout_1.Children.Add (SvgImageButton_1);
                StaticResourceExtension_15.Key = "key13_15";
                // Caption font size comes from key13_15 and the keyLabelBold style is applied
                // after it; an explicitly set value outranks a setter for the same property in a
                // style, so this FontSize stays even if the style also sets one.
                var StaticResourceExtension_15_Value = StaticResourceExtension_15.ProvideValue(CreateServiceProvider(new object [] {Label_1, StackLayout_1, SwipeItemView_1, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.Label.FontSizeProperty, nameScope, 736, 29));
                Label_1.FontSize = (double)StaticResourceExtension_15_Value;
                Label_1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                StaticResourceExtension_16.Key = "keyLabelBold";
                var StaticResourceExtension_16_Value = StaticResourceExtension_16.ProvideValue(CreateServiceProvider(new object [] {Label_1, StackLayout_1, SwipeItemView_1, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.StyleProperty, nameScope, 738, 29));
                Label_1.Style = (global::Xamarin.Forms.Style)StaticResourceExtension_16_Value;
                // The caption text is not fixed: the translate extension turns this key into a
                // binding, which is applied to the label's Text property below.
                TranslateExtension_1.Key = "fs_s.remove";
                // The extension is cast to IMarkupExtension<BindingBase> so that ProvideValue
                // returns a BindingBase, which SetBinding requires; its service provider carries
                // the same chain as the other caption lookups.
                var TranslateExtension_1_Value = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)TranslateExtension_1).ProvideValue(CreateServiceProvider(new object [] {Label_1, StackLayout_1, SwipeItemView_1, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.Label.TextProperty, nameScope, 739, 29));
                Label_1.SetBinding (global::Xamarin.Forms.Label.TextProperty, TranslateExtension_1_Value);
                Label_1.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
                Label_1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                StackLayout_1.Children.Add (Label_1);
                // Icon and caption become the swipe item's content, and the item is then added to
                // the collection read from the menu's RightItemsProperty. The cast expects that
                // property to hold a SwipeItems instance; if it held null, the Add would throw
                // NullReferenceException.
                SwipeItemView_1.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, StackLayout_1);
                ((global::Xamarin.Forms.SwipeItems)HorizontalSwipeContextMenu_1.GetValue(global::Pelvilix.MVVM.Views.Controls.HorizontalSwipeContextMenu.RightItemsProperty)).Add (SwipeItemView_1);
                // Main content of the row: the card grid, then the separator, stacked with no gap
                // between them.
                StackLayout_5.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, 0d);
                StaticResourceExtension_17.Key = "keyThickness24";
                // Card padding is a Thickness from keyThickness24, looked up with the card, the
                // main stack and the menu as its chain; a resource of another type makes the cast
                // throw.
                var StaticResourceExtension_17_Value = StaticResourceExtension_17.ProvideValue(CreateServiceProvider(new object [] {Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.Layout.PaddingProperty, nameScope, 748, 21));
                Grid_2.Padding = (global::Xamarin.Forms.Thickness)StaticResourceExtension_17_Value;
                Grid_2.SetValue(global::Pelvilix.MVVM.Views.Controls.Grid.AnimationProperty, global::Pelvilix.MVVM.Views.Animations.AnimationTypes.None);
                // The card starts white, with its animation set to None. While the bound IsChecked
                // matches one of the two triggers below, that trigger's setter replaces this
                // background; when neither matches, this white remains.
                Grid_2.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
                // Two columns: the first takes all remaining width and the second is a fixed 30
                // for the checkbox. For a card 300 wide inside its padding, with the column
                // spacing of 6 set next, the text column gets 300 − 30 − 6 = 264.
                Grid_2.SetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty, new global::Xamarin.Forms.ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*, 30"));
                Grid_2.SetValue(global::Xamarin.Forms.Grid.ColumnSpacingProperty, 6d);
                // Tapping the card runs the item's TapCheckboxCommand through this grid control's
                // Command property; like the other commands it is a one-way typed binding with no
                // setter.
                BindingExtension_4.Path = "TapCheckboxCommand";
                BindingExtension_4.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, global::System.Windows.Input.ICommand>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.TapCheckboxCommand, true);
                                    }), /* Setter */ null
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.TapCheckboxCommand;
                                                     }),
                                                     "TapCheckboxCommand"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_4__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_4).ProvideValue(null);
                Grid_2.SetBinding (global::Pelvilix.MVVM.Views.Controls.Grid.CommandProperty, __binding_4__);
                // Rows of 24, Auto and 28: title in the fixed first row, feature list in the auto
                // row sized to its content, links in the fixed last row. With row spacing 6, a
                // feature list 50 high gives 24 + 6 + 50 + 6 + 28 = 114 plus padding.
                Grid_2.SetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty, new global::Xamarin.Forms.RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("24,Auto,28"));
                Grid_2.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 6d);
                // Both triggers use plain path bindings with no typed accessor, so IsChecked is
                // found by name at run time; renaming the item's property breaks them without any
                // build error, unlike the typed bindings elsewhere.
                BindingExtension_5.Path = "IsChecked";
                global::Xamarin.Forms.BindingBase __binding_5__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_5).ProvideValue(null);
                DataTrigger_1.Binding = __binding_5__;
                // Unchecked case: the trigger is matched against the text False, and its setter
                // puts the card background back to white.
                DataTrigger_1.Value = "False";
                Setter_1.Property = global::Xamarin.Forms.VisualElement.BackgroundColorProperty;
                Setter_1.Value = "White";
                // The last assignment wins, so the setter applies Color.White to BackgroundColor
                // while this trigger matches.
                Setter_1.Value = global::Xamarin.Forms.Color.White;
                DataTrigger_1.Setters.Add (Setter_1);
                Grid_2.Triggers.Add (DataTrigger_1);
                BindingExtension_6.Path = "IsChecked";
                global::Xamarin.Forms.BindingBase __binding_6__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_6).ProvideValue(null);
                DataTrigger_2.Binding = __binding_6__;
                // Checked case: the trigger is matched against the text True, and its setter takes
                // the background from the HeaderBackground resource.
                DataTrigger_2.Value = "True";
                Setter_2.Property = global::Xamarin.Forms.VisualElement.BackgroundColorProperty;
                StaticResourceExtension_19.Key = "HeaderBackground";
                // The target property here is the PropertyInfo for Setter.Value rather than a
                // BindableProperty, because Setter is not a bindable object. The chain starts at
                // the setter and runs through the trigger, the card, the main stack and the menu.
                var StaticResourceExtension_19_Value = StaticResourceExtension_19.ProvideValue(CreateServiceProvider(new object [] {Setter_2, DataTrigger_2, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, typeof(global::Xamarin.Forms.Setter).GetRuntimeProperty("Value"), nameScope, 767, 64));
                // The value is stored exactly as returned, with no cast, because Setter.Value is
                // typed object; any type mismatch would only surface when the trigger applies it.
                Setter_2.Value = StaticResourceExtension_19_Value;
                DataTrigger_2.Setters.Add (Setter_2);
                Grid_2.Triggers.Add (DataTrigger_2);
                // Title sits in row 0, column 0, indented 4 units from the left edge of the card's
                // content.
                Label_2.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                Label_2.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                Label_2.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(4d, 0d, 0d, 0d));
                BindingExtension_7.Path = "AutomationId";
                // Unlike the command bindings, this typed binding has a setter, so a two-way mode
                // could write the control's value back into the item. No mode is set, so the
                // direction is whatever the AutomationId property uses by default.
                BindingExtension_7.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, string>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.AutomationId, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, string __BindingValue) => {
                                        __BindingArgument.AutomationId = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.AutomationId;
                                                     }),
                                                     "AutomationId"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_7__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_7).ProvideValue(null);
                // The title's AutomationId is taken from the item, so each row's title carries
                // that item's own identifier instead of one shared value.
                Label_2.SetBinding (global::Xamarin.Forms.Element.AutomationIdProperty, __binding_7__);
                // Tapping the title runs SelectCommand, an IAsyncCommand<object>, through the
                // Command property of this Label control.
                BindingExtension_8.Path = "SelectCommand";
                BindingExtension_8.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, global::Pelvilix.MVVM.Commands.Contracts.IAsyncCommand<object>>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.SelectCommand, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, global::Pelvilix.MVVM.Commands.Contracts.IAsyncCommand<object> __BindingValue) => {
                                        __BindingArgument.SelectCommand = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.SelectCommand;
                                                     }),
                                                     "SelectCommand"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_8__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_8).ProvideValue(null);
                Label_2.SetBinding (global::Pelvilix.MVVM.Views.Controls.Label.CommandProperty, __binding_8__);
                // FontFamily is set explicitly and the key16_20Label style afterwards; because
                // local values outrank style setters, applying the style later does not replace
                // this font.
                StaticResourceExtension_20.Key = "keyBoldEltezaRoman";
                var StaticResourceExtension_20_Value = StaticResourceExtension_20.ProvideValue(CreateServiceProvider(new object [] {Label_2, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.Label.FontFamilyProperty, nameScope, 776, 25));
                Label_2.FontFamily = (string)StaticResourceExtension_20_Value;
                Label_2.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                StaticResourceExtension_21.Key = "key16_20Label";
                var StaticResourceExtension_21_Value = StaticResourceExtension_21.ProvideValue(CreateServiceProvider(new object [] {Label_2, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.StyleProperty, nameScope, 778, 25));
                Label_2.Style = (global::Xamarin.Forms.Style)StaticResourceExtension_21_Value;
                // Title text follows the item's Title property through a typed getter, and the
                // handler entry names Title for change tracking.
                BindingExtension_9.Path = "Title";
                BindingExtension_9.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, string>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.Title, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, string __BindingValue) => {
                                        __BindingArgument.Title = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.Title;
                                                     }),
                                                     "Title"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_9__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_9).ProvideValue(null);
                Label_2.SetBinding (global::Xamarin.Forms.Label.TextProperty, __binding_9__);
                // Title colour comes from keyFilterColor; as with the other colours, the cast
                // throws if that resource is not a Color.
                StaticResourceExtension_22.Key = "keyFilterColor";
                var StaticResourceExtension_22_Value = StaticResourceExtension_22.ProvideValue(CreateServiceProvider(new object [] {Label_2, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.Label.TextColorProperty, nameScope, 780, 25));
                Label_2.TextColor = (global::Xamarin.Forms.Color)StaticResourceExtension_22_Value;
                // Start alignment keeps the title at the top of its fixed 24-unit row.
                Label_2.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
                Grid_2.Children.Add (Label_2);
                // The checkbox is in column 1 and spans rows 0 and 1, so it sits beside the title
                // and extends alongside the feature list.
                SvgCheckBox_1.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                SvgCheckBox_1.SetValue(global::Xamarin.Forms.Grid.RowSpanProperty, 2);
                SvgCheckBox_1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                // Android-only elevation of 10, passed as a nullable float because that is the
                // type the platform-specific property holds; the same value is set on both link
                // stacks further down.
                SvgCheckBox_1.SetValue(global::Xamarin.Forms.PlatformConfiguration.AndroidSpecific.VisualElement.ElevationProperty, new global::System.Nullable<System.Single>(10f));
                // The checkbox's AutomationId comes from AutomationIDCheckBox, separate from the
                // title's, so the two controls can be told apart within a row.
                BindingExtension_10.Path = "AutomationIDCheckBox";
                BindingExtension_10.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, string>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.AutomationIDCheckBox, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, string __BindingValue) => {
                                        __BindingArgument.AutomationIDCheckBox = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.AutomationIDCheckBox;
                                                     }),
                                                     "AutomationIDCheckBox"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_10__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_10).ProvideValue(null);
                SvgCheckBox_1.SetBinding (global::Xamarin.Forms.Element.AutomationIdProperty, __binding_10__);
                StaticResourceExtension_23.Key = "key20_28";
                // Checkbox box height and width both come from key20_28, so the drawn box is
                // square, while the control itself requests 30 by 30 a few steps later.
                var StaticResourceExtension_23_Value = StaticResourceExtension_23.ProvideValue(CreateServiceProvider(new object [] {SvgCheckBox_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Pelvilix.MVVM.Views.Controls.SvgCheckBox.CheckboxHeightProperty, nameScope, 790, 25));
                SvgCheckBox_1.CheckboxHeight = (double)StaticResourceExtension_23_Value;
                StaticResourceExtension_24.Key = "key20_28";
                var StaticResourceExtension_24_Value = StaticResourceExtension_24.ProvideValue(CreateServiceProvider(new object [] {SvgCheckBox_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Pelvilix.MVVM.Views.Controls.SvgCheckBox.CheckboxWidthProperty, nameScope, 791, 25));
                SvgCheckBox_1.CheckboxWidth = (double)StaticResourceExtension_24_Value;
                // Image shown in the checked state is a constant from Icons, set directly like the
                // delete icon.
                SvgCheckBox_1.SetValue(global::Pelvilix.MVVM.Views.Controls.SvgCheckBox.CheckedImageProperty, global::VelvaVan.Core.Constants.Icons.csCHECKED_CHECKBOX_RED_ICON);
                SvgCheckBox_1.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 30d);
                SvgCheckBox_1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                // TwoWay, so a tap on the checkbox writes the new state into the item's IsChecked
                // through the setter lambda below. That write is what the card's two data triggers
                // react to.
                BindingExtension_11.Mode = global::Xamarin.Forms.BindingMode.TwoWay;
                BindingExtension_11.Path = "IsChecked";
                // The bound type is a nullable bool on both sides, so the item can hold null as
                // well as true and false; with null the setter still writes through, and neither
                // data trigger's text matches.
                BindingExtension_11.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, global::System.Nullable<bool>>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.IsChecked, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, global::System.Nullable<bool> __BindingValue) => {
                                        __BindingArgument.IsChecked = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.IsChecked;
                                                     }),
                                                     "IsChecked"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_11__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_11).ProvideValue(null);
                SvgCheckBox_1.SetBinding (global::Pelvilix.MVVM.Views.Controls.SvgCheckBox.IsCheckedProperty, __binding_11__);
                // The checkbox's enabled state follows the item's IsEnabled through its own
                // IsEnabledProperty rather than the general one; this binding also has a setter.
                BindingExtension_12.Path = "IsEnabled";
                BindingExtension_12.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, bool>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.IsEnabled, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, bool __BindingValue) => {
                                        __BindingArgument.IsEnabled = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.IsEnabled;
                                                     }),
                                                     "IsEnabled"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_12__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_12).ProvideValue(null);
                SvgCheckBox_1.SetBinding (global::Pelvilix.MVVM.Views.Controls.SvgCheckBox.IsEnabledProperty, __binding_12__);
                // CommonSvgCheckBox style is applied after the explicit sizes and images above;
                // local values outrank its setters, so those sizes stay as set.
                StaticResourceExtension_25.Key = "CommonSvgCheckBox";
                var StaticResourceExtension_25_Value = StaticResourceExtension_25.ProvideValue(CreateServiceProvider(new object [] {SvgCheckBox_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.StyleProperty, nameScope, 797, 25));
                SvgCheckBox_1.Style = (global::Xamarin.Forms.Style)StaticResourceExtension_25_Value;
                SvgCheckBox_1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
                // Width 30 matches the fixed 30-unit second column, so the checkbox fills that
                // column exactly.
                SvgCheckBox_1.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 30d);
                Grid_2.Children.Add (SvgCheckBox_1);
                // The feature list sits in row 1 across both columns, indented 8 units, so in
                // column 1 it shares space with the lower part of the checkbox.
                StackLayout_2.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                StackLayout_2.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                StackLayout_2.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
                StackLayout_2.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(8d, 0d, 0d, 0d));
                // Features is an ObservableRangeCollection of BaseViewModel. As a BindableLayout
                // source, the stack creates one child per element and follows the collection's
                // change notifications, adding or removing children. An empty collection leaves
                // the stack with no children, so the auto row shrinks to nothing.
                BindingExtension_13.Path = "Features";
                BindingExtension_13.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, global::Xamarin.CommunityToolkit.ObjectModel.ObservableRangeCollection<global::Pelvilix.MVVM.ViewModels.BaseViewModel>>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.Features, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, global::Xamarin.CommunityToolkit.ObjectModel.ObservableRangeCollection<global::Pelvilix.MVVM.ViewModels.BaseViewModel> __BindingValue) => {
                                        __BindingArgument.Features = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.Features;
                                                     }),
                                                     "Features"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_13__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_13).ProvideValue(null);
                StackLayout_2.SetBinding (global::Xamarin.Forms.BindableLayout.ItemsSourceProperty, __binding_13__);
                // Alias for the same DataTemplate object, used only to reach its LoadTemplate
                // through the IDataTemplate interface.
                global::Xamarin.Forms.DataTemplate dataTemplateResource_1 = DataTemplate_1;
                // A new FeatureRowTemplate loader for this row; it builds the controls of one
                // feature entry each time the template is asked for content.
                var dataTemplateLoader_1 = new SolutionsTemplates.ListViewJALLALIASwipeTemplate.FeatureRowTemplate();
                // The loader's chain is this row's objects from the template up to the menu,
                // followed by this template's own parentValues. Lookups inside a feature row
                // therefore search the same dictionaries as lookups here. With two inherited
                // parents, the array holds five local objects then those two, seven in all.
                dataTemplateLoader_1.parentValues = ConcatParentValues(new object [] {DataTemplate_1, StackLayout_2, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1});
                // root is forwarded unchanged, and the next step points the template's
                // LoadTemplate at the loader's LoadDataTemplate, so every request for template
                // content builds a new feature row.
                dataTemplateLoader_1.root = root;
                ((global::Xamarin.Forms.Internals.IDataTemplate)dataTemplateResource_1).LoadTemplate = new global::System.Func<System.Object> (dataTemplateLoader_1.LoadDataTemplate);
                // This becomes the item template of the feature stack; BindableLayout uses it to
                // create the child for each element of Features.
                StackLayout_2.SetValue(global::Xamarin.Forms.BindableLayout.ItemTemplateProperty, DataTemplate_1);
                Grid_2.Children.Add (StackLayout_2);
                // The link grid fills row 2 across both columns and splits its width 4*:6*.
                // Ignoring column spacing, 200 units of width give 80 to the subtitle link and 120
                // to the approval link.
                Grid_1.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
                Grid_1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                Grid_1.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
                Grid_1.SetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty, new global::Xamarin.Forms.ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("4*,6*"));
                Grid_1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                // Subtitle link: column 0, indented 4 units, with the same Android elevation as
                // the checkbox.
                StackLayout_3.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                StackLayout_3.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(4d, 0d, 0d, 0d));
                StackLayout_3.SetValue(global::Xamarin.Forms.PlatformConfiguration.AndroidSpecific.VisualElement.ElevationProperty, new global::System.Nullable<System.Single>(10f));
                // Tapping the subtitle link runs PDFNavigationCommand through the Command property
                // of this StackLayout control, a one-way typed binding like the other commands.
                BindingExtension_14.Path = "PDFNavigationCommand";
                BindingExtension_14.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, global::System.Windows.Input.ICommand>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.PDFNavigationCommand, true);
                                    }), /* Setter */ null
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.PDFNavigationCommand;
                                                     }),
                                                     "PDFNavigationCommand"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_14__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_14).ProvideValue(null);
                StackLayout_3.SetBinding (global::Pelvilix.MVVM.Views.Controls.StackLayout.CommandProperty, __binding_14__);
                StackLayout_3.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                // Visibility follows IsVisibleSubTitle. Because the columns are star-sized, hiding
                // the link leaves its 4* share of width empty instead of giving it to the approval
                // link.
                BindingExtension_15.Path = "IsVisibleSubTitle";
                BindingExtension_15.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, bool>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.IsVisibleSubTitle, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, bool __BindingValue) => {
                                        __BindingArgument.IsVisibleSubTitle = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.IsVisibleSubTitle;
                                                     }),
                                                     "IsVisibleSubTitle"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_15__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_15).ProvideValue(null);
                StackLayout_3.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, __binding_15__);
                // Horizontal, so the icon and its caption sit side by side.
                StackLayout_3.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
                StaticResourceExtension_26.Key = "keyHeaderImageHeight";
                // Icon height and width both come from keyHeaderImageHeight, so the icon is square
                // at that size; its tint comes from keyGreyDisabledColor.
                var StaticResourceExtension_26_Value = StaticResourceExtension_26.ProvideValue(CreateServiceProvider(new object [] {SvgImage_1, StackLayout_3, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.HeightRequestProperty, nameScope, 846, 33));
                SvgImage_1.HeightRequest = (double)StaticResourceExtension_26_Value;
                SvgImage_1.SetValue(global::Pelvilix.MVVM.Views.Controls.SvgImage.IsShowOnlyImageWithoutGesturesProperty, true);
                // The icon constant is converted to ImageSource by the cast, because the image's
                // Source property holds that type.
                SvgImage_1.SetValue(FFImageLoading.Forms.CachedImage.SourceProperty, (global::Xamarin.Forms.ImageSource)global::VelvaVan.Core.Constants.Icons.csPDF_ICON);
                StaticResourceExtension_27.Key = "keyGreyDisabledColor";
                var StaticResourceExtension_27_Value = StaticResourceExtension_27.ProvideValue(CreateServiceProvider(new object [] {SvgImage_1, StackLayout_3, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Pelvilix.MVVM.Views.Controls.SvgImage.TintColorProperty, nameScope, 849, 33));
                SvgImage_1.TintColor = (global::Xamarin.Forms.Color)StaticResourceExtension_27_Value;
                SvgImage_1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                StaticResourceExtension_28.Key = "keyHeaderImageHeight";
                var StaticResourceExtension_28_Value = StaticResourceExtension_28.ProvideValue(CreateServiceProvider(new object [] {SvgImage_1, StackLayout_3, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.WidthRequestProperty, nameScope, 851, 33));
                SvgImage_1.WidthRequest = (double)StaticResourceExtension_28_Value;
                StackLayout_3.Children.Add (SvgImage_1);
                // Caption follows the icon with a 2-unit gap, and its AutomationId comes from
                // SubTitleAutomationID.
                Label_3.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(2d, 0d, 0d, 0d));
                BindingExtension_16.Path = "SubTitleAutomationID";
                BindingExtension_16.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, string>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.SubTitleAutomationID, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, string __BindingValue) => {
                                        __BindingArgument.SubTitleAutomationID = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.SubTitleAutomationID;
                                                     }),
                                                     "SubTitleAutomationID"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_16__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_16).ProvideValue(null);
                Label_3.SetBinding (global::Xamarin.Forms.Element.AutomationIdProperty, __binding_16__);
                StaticResourceExtension_29.Key = "keyBoldEltezaRoman";
                var StaticResourceExtension_29_Value = StaticResourceExtension_29.ProvideValue(CreateServiceProvider(new object [] {Label_3, StackLayout_3, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.Label.FontFamilyProperty, nameScope, 855, 33));
                Label_3.FontFamily = (string)StaticResourceExtension_29_Value;
                // The caption is disabled, limited to one line and cut with an ellipsis at the end
                // when too long, with a minimum height of 20 so the row does not collapse when the
                // text is short or empty.
                Label_3.SetValue(global::Xamarin.Forms.VisualElement.IsEnabledProperty, false);
                Label_3.SetValue(global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.TailTruncation);
                Label_3.SetValue(global::Xamarin.Forms.Label.MaxLinesProperty, 1);
                Label_3.SetValue(global::Xamarin.Forms.VisualElement.MinimumHeightRequestProperty, 20d);
                // key16_20Label style is applied after the explicit font and line settings, which
                // it cannot override.
                StaticResourceExtension_30.Key = "key16_20Label";
                var StaticResourceExtension_30_Value = StaticResourceExtension_30.ProvideValue(CreateServiceProvider(new object [] {Label_3, StackLayout_3, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.StyleProperty, nameScope, 860, 33));
                Label_3.Style = (global::Xamarin.Forms.Style)StaticResourceExtension_30_Value;
                // The caption text is the item's PdfName.
                BindingExtension_17.Path = "PdfName";
                BindingExtension_17.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, string>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.PdfName, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, string __BindingValue) => {
                                        __BindingArgument.PdfName = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.PdfName;
                                                     }),
                                                     "PdfName"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_17__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_17).ProvideValue(null);
                Label_3.SetBinding (global::Xamarin.Forms.Label.TextProperty, __binding_17__);
                // Caption colour comes from keyBurgundyColor, the same key the approval caption
                // uses.
                StaticResourceExtension_31.Key = "keyBurgundyColor";
                var StaticResourceExtension_31_Value = StaticResourceExtension_31.ProvideValue(CreateServiceProvider(new object [] {Label_3, StackLayout_3, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.Label.TextColorProperty, nameScope, 862, 33));
                Label_3.TextColor = (global::Xamarin.Forms.Color)StaticResourceExtension_31_Value;
                Label_3.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                StackLayout_3.Children.Add (Label_3);
                // The finished subtitle link goes into column 0 of the link grid.
                Grid_1.Children.Add (StackLayout_3);
                // Approval link, built like the subtitle link but in column 1 and bound to
                // ApprovalPDFNavigationCommand, IsVisibleDescription, ApprovalPDFAutomationID and
                // Description.
                StackLayout_4.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                StackLayout_4.SetValue(global::Xamarin.Forms.PlatformConfiguration.AndroidSpecific.VisualElement.ElevationProperty, new global::System.Nullable<System.Single>(10f));
                BindingExtension_18.Path = "ApprovalPDFNavigationCommand";
                BindingExtension_18.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, global::System.Windows.Input.ICommand>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.ApprovalPDFNavigationCommand, true);
                                    }), /* Setter */ null
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.ApprovalPDFNavigationCommand;
                                                     }),
                                                     "ApprovalPDFNavigationCommand"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_18__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_18).ProvideValue(null);
                StackLayout_4.SetBinding (global::Pelvilix.MVVM.Views.Controls.StackLayout.CommandProperty, __binding_18__);
                StackLayout_4.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                BindingExtension_19.Path = "IsVisibleDescription";
                BindingExtension_19.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, bool>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.IsVisibleDescription, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, bool __BindingValue) => {
                                        __BindingArgument.IsVisibleDescription = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.IsVisibleDescription;
                                                     }),
                                                     "IsVisibleDescription"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_19__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_19).ProvideValue(null);
                StackLayout_4.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, __binding_19__);
                StackLayout_4.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
                StaticResourceExtension_32.Key = "keyHeaderImageHeight";
                // The same keys as the subtitle icon give the approval icon the same square size
                // and grey tint.
                var StaticResourceExtension_32_Value = StaticResourceExtension_32.ProvideValue(CreateServiceProvider(new object [] {SvgImage_2, StackLayout_4, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.HeightRequestProperty, nameScope, 873, 33));
                SvgImage_2.HeightRequest = (double)StaticResourceExtension_32_Value;
                SvgImage_2.SetValue(global::Pelvilix.MVVM.Views.Controls.SvgImage.IsShowOnlyImageWithoutGesturesProperty, true);
                SvgImage_2.SetValue(FFImageLoading.Forms.CachedImage.SourceProperty, (global::Xamarin.Forms.ImageSource)global::VelvaVan.Core.Constants.Icons.csPDF_ICON);
                StaticResourceExtension_33.Key = "keyGreyDisabledColor";
                var StaticResourceExtension_33_Value = StaticResourceExtension_33.ProvideValue(CreateServiceProvider(new object [] {SvgImage_2, StackLayout_4, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Pelvilix.MVVM.Views.Controls.SvgImage.TintColorProperty, nameScope, 876, 33));
                SvgImage_2.TintColor = (global::Xamarin.Forms.Color)StaticResourceExtension_33_Value;
                SvgImage_2.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                StaticResourceExtension_34.Key = "keyHeaderImageHeight";
                var StaticResourceExtension_34_Value = StaticResourceExtension_34.ProvideValue(CreateServiceProvider(new object [] {SvgImage_2, StackLayout_4, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.WidthRequestProperty, nameScope, 878, 33));
                SvgImage_2.WidthRequest = (double)StaticResourceExtension_34_Value;
                StackLayout_4.Children.Add (SvgImage_2);
                // Caption follows the icon with a 2-unit gap, like the subtitle caption.
                Label_4.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(2d, 0d, 0d, 0d));
                BindingExtension_20.Path = "ApprovalPDFAutomationID";
                BindingExtension_20.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, string>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.ApprovalPDFAutomationID, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, string __BindingValue) => {
                                        __BindingArgument.ApprovalPDFAutomationID = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.ApprovalPDFAutomationID;
                                                     }),
                                                     "ApprovalPDFAutomationID"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_20__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_20).ProvideValue(null);
                Label_4.SetBinding (global::Xamarin.Forms.Element.AutomationIdProperty, __binding_20__);
                StaticResourceExtension_35.Key = "keyBoldEltezaRoman";
                var StaticResourceExtension_35_Value = StaticResourceExtension_35.ProvideValue(CreateServiceProvider(new object [] {Label_4, StackLayout_4, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.Label.FontFamilyProperty, nameScope, 882, 33));
                Label_4.FontFamily = (string)StaticResourceExtension_35_Value;
                // Unlike the subtitle caption, this one fills the available width and sets
                // IsApplyHeightRequestFromWidth; the remaining settings match the subtitle
                // caption.
                Label_4.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                Label_4.SetValue(global::Pelvilix.MVVM.Views.Controls.Label.IsApplyHeightRequestFromWidthProperty, true);
                Label_4.SetValue(global::Xamarin.Forms.VisualElement.IsEnabledProperty, false);
                Label_4.SetValue(global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.TailTruncation);
                Label_4.SetValue(global::Xamarin.Forms.Label.MaxLinesProperty, 1);
                Label_4.SetValue(global::Xamarin.Forms.VisualElement.MinimumHeightRequestProperty, 20d);
                StaticResourceExtension_36.Key = "key16_20Label";
                var StaticResourceExtension_36_Value = StaticResourceExtension_36.ProvideValue(CreateServiceProvider(new object [] {Label_4, StackLayout_4, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.StyleProperty, nameScope, 889, 33));
                Label_4.Style = (global::Xamarin.Forms.Style)StaticResourceExtension_36_Value;
                // The caption text is the item's Description.
                BindingExtension_21.Path = "Description";
                BindingExtension_21.TypedBinding = new global::Xamarin.Forms.Internals.TypedBinding<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, string>(
                                    ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                        return  (__BindingArgument.Description, true);
                                    }), ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument, string __BindingValue) => {
                                        __BindingArgument.Description = __BindingValue;
                                    })
                                    
                                    , new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>[]{
                                                new global::System.Tuple<global::System.Func<global::VelvaVan.UI.ViewModels.TypicalViewModelItem, object>, string>(
                                                     ((global::VelvaVan.UI.ViewModels.TypicalViewModelItem __BindingArgument) => {
                                                         return __BindingArgument.Description;
                                                     }),
                                                     "Description"
                                                )
                                            }
                                        );
                global::Xamarin.Forms.BindingBase __binding_21__ = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)BindingExtension_21).ProvideValue(null);
                Label_4.SetBinding (global::Xamarin.Forms.Label.TextProperty, __binding_21__);
                StaticResourceExtension_37.Key = "keyBurgundyColor";
                var StaticResourceExtension_37_Value = StaticResourceExtension_37.ProvideValue(CreateServiceProvider(new object [] {Label_4, StackLayout_4, Grid_1, Grid_2, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.Label.TextColorProperty, nameScope, 891, 33));
                Label_4.TextColor = (global::Xamarin.Forms.Color)StaticResourceExtension_37_Value;
                Label_4.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                // Assembly finishes in order: the approval caption into its stack, that stack into
                // the link grid, the link grid into the card's row 2, and the card into the main
                // stack.
                StackLayout_4.Children.Add (Label_4);
                Grid_1.Children.Add (StackLayout_4);
                Grid_2.Children.Add (Grid_1);
                StackLayout_5.Children.Add (Grid_2);
                StaticResourceExtension_38.Key = "Separator2";
                // Separator2 style is looked up with the box, the main stack and the menu as its
                // chain; the box is appended after the card, so it draws below it.
                var StaticResourceExtension_38_Value = StaticResourceExtension_38.ProvideValue(CreateServiceProvider(new object [] {BoxView_1, StackLayout_5, HorizontalSwipeContextMenu_1}, global::Xamarin.Forms.VisualElement.StyleProperty, nameScope, 896, 26));
                BoxView_1.Style = (global::Xamarin.Forms.Style)StaticResourceExtension_38_Value;
                StackLayout_5.Children.Add (BoxView_1);
                // The main stack becomes the menu's content through InternalContent, after every
                // child is in place.
                HorizontalSwipeContextMenu_1.InternalContent = StackLayout_5;
                // Returned as object, matching the loader signature. The row's bindings start
                // reading values once it receives a TypicalViewModelItem as its BindingContext.
                return HorizontalSwipeContextMenu_1;
            }

            /// <summary>
            /// Returns a new array holding values followed by parentValues and changes neither
            /// input. Example: the four caption objects and two inherited parents give six entries,
            /// indices 0 to 3 local and 4 to 5 inherited. An empty values array yields a copy of
            /// parentValues; a null parentValues throws.
            /// </summary>
            private object[] ConcatParentValues(object[] values) {
                // The length is the sum of both lengths, so the two copies below fill it exactly
                // with no gap.
                object[] objectAndParents = new object[values.Length + parentValues.Length];
                global::System.Array.Copy(values, 0, objectAndParents, 0, values.Length);
                // Inherited parents start right after the local objects, keeping the
                // innermost-first order the lookups walk.
                global::System.Array.Copy(parentValues, 0, objectAndParents, values.Length, parentValues.Length);
                return objectAndParents;
            }

            /// <summary>
            /// Builds a new service provider for one markup extension call, registering four
            /// services: value target, reference provider, type resolver and position info. The
            /// target property may be a BindableProperty or, for the trigger setter, a
            /// PropertyInfo.
            /// </summary>
            private global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider CreateServiceProvider(object[] values, object targetProperty, global::Xamarin.Forms.Internals.INameScope nameScope, int lineNumber, int linePosition) {
                var serviceProvider = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                // One SimpleValueTargetProvider serves as both value target and reference
                // provider. It exposes the combined chain as the parent objects searched for
                // resources, the property being set, and the row's name scope for resolving
                // references by name.
                var valueTargetProvider = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(ConcatParentValues(values), targetProperty, nameScope);
                serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), valueTargetProvider);
                serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), valueTargetProvider);
                // Prefix table for resolving prefixed type names: the empty prefix maps to the
                // default Forms schema, and the others map to CLR namespaces, several of them in
                // named assemblies.
                var resolver = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver ();
                resolver.Add ("", "http://xamarin.com/schemas/2014/forms");
                resolver.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                resolver.Add ("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                resolver.Add ("basevmModels", "clr-namespace:Pelvilix.MVVM.ViewModels;assembly=Pelvilix");
                resolver.Add ("constants", "clr-namespace:VelvaVan.Core.Constants;assembly=VelvaVan.Core");
                resolver.Add ("dataTemplateSelectors", "clr-namespace:VelvaVan.UI.DataTemplateSelectors");
                resolver.Add ("resources", "clr-namespace:Pelvilix.MVVM.Extensions;assembly=Pelvilix");
                resolver.Add ("vmModels", "clr-namespace:VelvaVan.UI.ViewModels");
                resolver.Add ("pelvilixAttachedProperties", "clr-namespace:Pelvilix.MVVM.AttachedProperties;assembly=Pelvilix");
                resolver.Add ("pelvilixControls", "clr-namespace:Pelvilix.MVVM.Views.Controls;assembly=Pelvilix");
                // Types are resolved through the prefix table, with the assembly containing this
                // template class used for prefixes that name no assembly, such as vmModels and
                // dataTemplateSelectors.
                serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver (resolver, typeof(SolutionsTemplates.ListViewJALLALIASwipeTemplate).GetTypeInfo ().Assembly));
                // The two integers are wrapped as an XmlLineInfo so a failing extension can report
                // where it was used.
                serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (lineNumber, linePosition)));
                // The provider is used only by the lookup that asked for it; none is cached or
                // shared between calls.
                return serviceProvider;
            }
        }
    }
}
