/*
 * Builds the button used as a data template item for OptionItemProceedInputViewModel entries on
 * the guided search page. LoadDataTemplate gives the button its own name scope and looks up static
 * resources through ProvideStaticResource, which wraps each lookup in a service provider from
 * CreateServiceProvider. Its properties are bound either to the item itself or to the nearest
 * GuidedSearchViewModel ancestor. Two data triggers on IsCanMoveNext switch the button between two
 * resource styles, and static helpers supply the typed getter and setter for the item's
 * AutomationId binding.
 */
using System;
using System.Reflection;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;
using VelvaVan.UI.ViewModels;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.MVVM.Views.Pages;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views
{
    public partial class GSView : BaseApplicationPage<GuidedSearchViewModel>, IGuidedSearchView, IView
    {
        private sealed partial class cn
        {
            /// <summary>
            /// Returns a new button on each call. Every resource lookup passes the button as the
            /// innermost target along with the same name scope. The line and column numbers passed
            /// along are only recorded as XML line info in the service provider.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var button = new Pelvilix.MVVM.Views.Controls.Button();
                var nameScope = new NameScope();
                NameScope.SetNameScope(button, nameScope);

                button.Margin = (Thickness)ProvideStaticResource("keyThickness7", new object[] { button }, View.MarginProperty, nameScope, 359, 21);

                // Two-way typed binding: the getter reports a value only for a non-null item, and
                // its single handler tuple watches AutomationId on the item itself.
                button.SetBinding(Element.AutomationIdProperty, new TypedBinding<OptionItemProceedInputViewModel, string>(
                    GetAutomationId,
                    SetAutomationId,
                    new[] { new Tuple<Func<OptionItemProceedInputViewModel, object>, string>(GetSelf, "AutomationId") }));

                // The command and the enabled state come from the ancestor GuidedSearchViewModel,
                // while the parameter handed to that command is the item, so one shared command
                // can tell which option was tapped.
                button.SetBinding(Xamarin.Forms.Button.CommandProperty, new Binding("ItemTappedCommand", source: CreateSearchViewModelSource()));

                button.SetBinding(Xamarin.Forms.Button.CommandParameterProperty, new TypedBinding<OptionItemProceedInputViewModel, OptionItemProceedInputViewModel>(bgy, null, null));

                button.FontFamily = (string)ProvideStaticResource("keyBoldEltezaRoman", new object[] { button }, Xamarin.Forms.Button.FontFamilyProperty, nameScope, 363, 21);

                var fontSizeProvider = CreateServiceProvider(new object[] { button }, Xamarin.Forms.Button.FontSizeProperty, nameScope, 364, 21);
                // The literal "16" goes through FontSizeConverter with a provider that targets
                // FontSizeProperty, so the converter knows which property and element it is
                // filling.
                button.SetValue(Xamarin.Forms.Button.FontSizeProperty, ((IExtendedTypeConverter)new FontSizeConverter()).ConvertFromInvariantString("16", fontSizeProvider));

                button.HeightRequest = (double)ProvideStaticResource("keyGuidedSearchButtomHeight", new object[] { button }, VisualElement.HeightRequestProperty, nameScope, 365, 21);

                button.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsCanMoveNext", source: CreateSearchViewModelSource()));

                button.SetBinding(Xamarin.Forms.Button.TextProperty, new TypedBinding<OptionItemProceedInputViewModel, string>(
                    bgz,
                    bha,
                    new[] { new Tuple<Func<OptionItemProceedInputViewModel, object>, string>(bhb, "Title") }));

                button.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);

                // When IsCanMoveNext is true the RedButton style applies, and when false the
                // DarkButton style applies. The trigger values are given as strings.
                button.Triggers.Add(CreateStyleTrigger(button, nameScope, "True", "RedButton", 374, 54));
                button.Triggers.Add(CreateStyleTrigger(button, nameScope, "False", "DarkButton", 380, 54));

                return button;
            }

            private DataTrigger CreateStyleTrigger(Pelvilix.MVVM.Views.Controls.Button button, INameScope nameScope, string value, string styleKey, int line, int column)
            {
                var trigger = new DataTrigger(typeof(Pelvilix.MVVM.Views.Controls.Button));
                var setter = new Setter();
                trigger.Binding = new Binding("IsCanMoveNext", source: CreateSearchViewModelSource());
                trigger.Value = value;
                setter.Property = VisualElement.StyleProperty;
                // The target chain is setter, trigger, button, so the resource is resolved for
                // Setter.Value rather than for a property of the button.
                setter.Value = ProvideStaticResource(styleKey, new object[] { setter, trigger, button }, typeof(Setter).GetRuntimeProperty("Value"), nameScope, line, column);
                trigger.Setters.Add(setter);
                return trigger;
            }

            private static RelativeBindingSource CreateSearchViewModelSource()
            {
                // Looks up the tree for the first ancestor whose BindingContext is a
                // GuidedSearchViewModel. A new source object is built for each binding.
                return new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(GuidedSearchViewModel));
            }

            private object ProvideStaticResource(string key, object[] targets, object property, INameScope nameScope, int line, int column)
            {
                var resource = new StaticResourceExtension { Key = key };
                return ((IMarkupExtension)resource).ProvideValue(CreateServiceProvider(targets, property, nameScope, line, column));
            }

            private XamlServiceProvider CreateServiceProvider(object[] targets, object property, INameScope nameScope, int line, int column)
            {
                // Targets come first, innermost object first, followed by the class's
                // parentValues, giving IProvideValueTarget the whole object chain. For example,
                // one target and two parent values make a three-element array with the button at
                // index 0.
                var objects = new object[targets.Length + parentValues.Length];
                Array.Copy(targets, 0, objects, 0, targets.Length);
                Array.Copy(parentValues, 0, objects, targets.Length, parentValues.Length);

                var valueTarget = new SimpleValueTargetProvider(objects, property, nameScope);
                var serviceProvider = new XamlServiceProvider();
                serviceProvider.Add(typeof(IProvideValueTarget), valueTarget);
                // The same provider object answers both value-target and reference lookups.
                serviceProvider.Add(typeof(IReferenceProvider), valueTarget);
                // Prefixed type names resolve through the prefixes below, and clr-namespace
                // entries with no assembly are looked up in this class's assembly.
                serviceProvider.Add(typeof(IXamlTypeResolver), new XamlTypeResolver(CreateNamespaceResolver(), typeof(cn).GetTypeInfo().Assembly));
                serviceProvider.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(line, column)));
                return serviceProvider;
            }

            private static XmlNamespaceResolver CreateNamespaceResolver()
            {
                // Maps each XAML prefix to its namespace, and the empty prefix stands for the
                // default namespace.
                var resolver = new XmlNamespaceResolver();
                resolver.Add("", "http://xamarin.com/schemas/2014/forms");
                resolver.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                resolver.Add("constants", "clr-namespace:VelvaVan.Core.Constants;assembly=VelvaVan.Core");
                resolver.Add("controls", "clr-namespace:VelvaVan.UI.Views");
                resolver.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                resolver.Add("dataTemplateSelectors", "clr-namespace:VelvaVan.UI.DataTemplateSelectors");
                resolver.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                resolver.Add("pelvilix", "http://xamarin.com/schemas/pelvilix");
                resolver.Add("vms", "clr-namespace:VelvaVan.UI.ViewModels");
                return resolver;
            }

            private static (string, bool) GetAutomationId(OptionItemProceedInputViewModel viewModel)
            {
                if (viewModel != null)
                {
                    return (((BaseViewModel)viewModel).AutomationId, true);
                }
                // A null item yields (null, false), which tells the binding that no value is
                // available.
                return default;
            }

            private static void SetAutomationId(OptionItemProceedInputViewModel viewModel, string value)
            {
                // Writing to a null item is silently ignored.
                if (viewModel != null)
                {
                    ((BaseViewModel)viewModel).AutomationId = value;
                }
            }

            /// <summary>
            /// Used as the change-tracking handler: returning the item itself makes the binding
            /// listen for AutomationId changes on that object.
            /// </summary>
            private static object GetSelf(OptionItemProceedInputViewModel viewModel)
            {
                return viewModel;
            }
        }
    }
}
