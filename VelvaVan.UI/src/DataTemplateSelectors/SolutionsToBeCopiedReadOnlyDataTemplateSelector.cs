/*
 * A read-only variant of the list data template selector that adds only a settable service
 * property to its base and forwards the template service to it.
 */
using VelvaVan.UI.Services.Contracts;


namespace VelvaVan.UI.DataTemplateSelectors
{
    public class SolutionsToBeCopiedReadOnlyDataTemplateSelector : BaseListDataTemplateSelector
    {
        public IServiceDataService ServiceDataService { get; set; }

        public SolutionsToBeCopiedReadOnlyDataTemplateSelector(IListDataTemplateService listDataTemplateService) : base(listDataTemplateService) { }
    }
}
