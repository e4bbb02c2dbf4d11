/*
 * Chooses among five search-result templates. A TypicalViewModelItem is sorted first by its
 * template type (list or not), then by the JALLALIA flag, then by whether it has swipe menus. Any
 * other item gets the plain E3 list template.
 */
using VelvaVan.UI.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Pelvilix.Enums;

namespace VelvaVan.UI.DataTemplateSelectors
{
    public class SearchResultsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate? GridViewItemTemplate
        {
            get;
            set;
        }

        public DataTemplate? ListViewE3ItemTemplate
        {
            get;
            set;
        }

        public DataTemplate? ListViewE3SwipeItemTemplate
        {
            get;
            set;
        }

        public DataTemplate? ListViewJALLALIAItemTemplate
        {
            get;
            set;
        }

        public DataTemplate? ListViewJALLALIASwipeItemTemplate
        {
            get;
            set;
        }

        protected override DataTemplate? OnSelectTemplate(object item, BindableObject container)
        {
            // For example, a ListView item with IsJALLALIAVersion false and HasSwipeMenus true
            // gets ListViewE3SwipeItemTemplate, and the same item with the flag true gets
            // ListViewJALLALIASwipeItemTemplate.
            if (item is TypicalViewModelItem vmitem)
            {
                // Any layout other than List, grid or otherwise, takes the grid template whatever
                // the JALLALIA and swipe flags say.
                if (vmitem.ItemTemplateType != enItemTemplate.ListView)
                    return GridViewItemTemplate;
                else
                    if (!vmitem.IsJALLALIAVersion)
                    return vmitem.HasSwipeMenus ? ListViewE3SwipeItemTemplate : ListViewE3ItemTemplate;
                else
                    return vmitem.HasSwipeMenus ? ListViewJALLALIASwipeItemTemplate : ListViewJALLALIAItemTemplate;
            }

            // fall back case!
            return ListViewE3ItemTemplate;
        }

    }
}
