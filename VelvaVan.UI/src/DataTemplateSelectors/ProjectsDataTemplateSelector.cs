/*
 * Gives ProjectLevelViewModel items LevelDataTemplate and every other item, null included,
 * ProjectDataTemplate. Either result is null if its property is unset.
 */
using VelvaVan.UI.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace VelvaVan.UI.DataTemplateSelectors
{
    public class ProjectsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate? LevelDataTemplate
        {
            get;
            set;
        }

        public DataTemplate? ProjectDataTemplate
        {
            get;
            set;
        }

        // Select the DataTemplate based on the object properties
        protected override DataTemplate? OnSelectTemplate(object item, BindableObject container)
            => item is ProjectLevelViewModel ? LevelDataTemplate : ProjectDataTemplate;
    }
}
