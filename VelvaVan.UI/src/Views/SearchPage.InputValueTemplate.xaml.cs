/*
 * Builds the data template for a numeric input row on the search page: an entry bound to the
 * item's Title, InputValue and IsCanMoveNext, plus a numeric validation behavior bound to MinValue
 * and MaxValue. Styling values come through GetTemplateResource, which checks page resources
 * before application resources.
 */
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Pelvilix.MVVM.Behaviors;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views
{
    public partial class SearchPage : BaseApplicationPage<SearchViewModel>, IGuidedSearchView, IView
    {
        #region Templates

        /// <summary>
        /// Numeric input template for an <see cref="OptionItemInputViewModel"/>
        /// </summary>
        private DataTemplate CreateInputValueTemplate()
        {
            // A new entry and behavior are created each time the template is instantiated, so rows
            // share no control state.
            return new DataTemplate(() =>
            {
                var entry = new PSEntry();
                entry.SetBinding(PSControlBase.TitleProperty, "Title");
                entry.Margin = (Thickness)GetTemplateResource("keyThickness7");
                entry.AutomationId = "InputValueID";
                entry.HeightRequest = (double)GetTemplateResource("keyEntryHeight");
                entry.SetBinding(PSControlBase.IsValidProperty, "IsCanMoveNext", BindingMode.TwoWay);
                entry.SetValue(PSTextControlBase.KeyboardProperty, Keyboard.Numeric);
                // This caps the text at four characters, so the largest enterable whole number is
                // 9999.
                entry.SetValue(PSTextControlBase.MaxLengthProperty, 4);
                entry.Style = (Style)GetTemplateResource("PSEntry");
                entry.SetBinding(PSTextControlBase.TextProperty, "InputValue", BindingMode.TwoWay);

                var validation = new NumericValidationBehavior();
                // This binds the same IsCanMoveNext property as the entry's IsValid binding.
                validation.SetBinding(ValidationBehavior.IsValidProperty, "IsCanMoveNext");
                validation.SetBinding(NumericValidationBehavior.MaximumValueProperty, "MaxValue");
                validation.SetBinding(NumericValidationBehavior.MinimumValueProperty, "MinValue");
                entry.Behaviors.Add(validation);

                return entry;
            });
        }

        /// <summary>
        /// Looks a resource up on the page first, then in the application
        /// </summary>
        private object GetTemplateResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // A key missing from both dictionaries makes this indexer throw rather than return
            // null.
            return Application.Current.Resources[key];
        }

        #endregion Templates
    }
}
