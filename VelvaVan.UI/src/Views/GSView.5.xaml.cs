/*
 * Builds the template for an option item that takes a typed number: each item gets a numeric entry
 * whose title, text and valid state bind to that item, plus a validation behavior that checks the
 * text against the item's own MinValue and MaxValue.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Behaviors;

using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Pelvilix.MVVM.Behaviors;

using VelvaVan.UI.ViewModels;
using VelvaVan.Core;
using VelvaVan.UI.DataTemplateSelectors;
using VelvaVan.Core.Constants;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.CommunityToolkit.Core;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.Interfaces;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GSView : BaseApplicationPage<GuidedSearchViewModel>, IGuidedSearchView
    {
        private DataTemplate CreateOptionItemInputTemplate()
        {
            // The factory runs once for each templated item, so every item gets its own entry and
            // behavior, and the binding paths resolve against that item's binding context.
            return new DataTemplate(() =>
            {
                var entry = new PSEntry();

                entry.SetBinding(PSControlBase.TitleProperty, new Binding("Title"));
                // Dynamic resources are looked up at runtime, so changing these resource keys
                // restyles entries that are already shown.
                entry.SetDynamicResource(View.MarginProperty, "keyThickness7");
                entry.SetValue(Element.AutomationIdProperty, "InputValueID");
                entry.SetDynamicResource(VisualElement.HeightRequestProperty, "keyEntryHeight");
                // The entry and the behavior both bind to IsCanMoveNext, which ties the entry's
                // valid state to the item's move-next flag.
                entry.SetBinding(PSControlBase.IsValidProperty, new Binding("IsCanMoveNext", BindingMode.TwoWay));
                entry.SetValue(PSTextControlBase.KeyboardProperty, Keyboard.Numeric);
                // Typing stops at four characters, so an attempt to enter "12345" leaves "1234".
                entry.SetValue(PSTextControlBase.MaxLengthProperty, 4);
                entry.SetDynamicResource(VisualElement.StyleProperty, "PSEntry");
                entry.SetBinding(PSTextControlBase.TextProperty, new Binding("InputValue", BindingMode.TwoWay));

                var validation = new NumericValidationBehavior();
                validation.SetBinding(ValidationBehavior.IsValidProperty, new Binding("IsCanMoveNext"));
                validation.SetBinding(NumericValidationBehavior.MaximumValueProperty, new Binding("MaxValue"));
                validation.SetBinding(NumericValidationBehavior.MinimumValueProperty, new Binding("MinValue"));
                entry.Behaviors.Add(validation);

                return entry;
            });
        }
    }
}
