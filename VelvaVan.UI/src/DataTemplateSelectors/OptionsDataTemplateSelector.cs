/*
 * Chooses one of three templates by the item's runtime type. Proceed-input items get
 * ProceedDataTemplate, input items get InputOptionDataTemplate, and everything else, null
 * included, gets OptionDataTemplate.
 */
using VelvaVan.UI.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace VelvaVan.UI.DataTemplateSelectors
{
    public class OptionsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate OptionDataTemplate
        {
            get;
            set;
        }

        public DataTemplate InputOptionDataTemplate
        {
            get;
            set;
        }

        public DataTemplate ProceedDataTemplate
        {
            get;
            set;
        }

        // Select the DataTemplate based on the object properties
        protected override DataTemplate? OnSelectTemplate(object item, BindableObject container)
        {
            // The proceed test runs first, so an item that passes both type tests gets
            // ProceedDataTemplate. Moving the input test ahead of it would change that.
            if (item is OptionItemProceedInputViewModel)
                return ProceedDataTemplate;
            else if (item is OptionItemInputViewModel)
                return InputOptionDataTemplate;
            else
                return OptionDataTemplate;
        }
    }
}
