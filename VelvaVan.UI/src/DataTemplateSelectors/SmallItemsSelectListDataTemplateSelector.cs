/*
 * A list data template selector that adds only a settable service property to its base and passes
 * the template service to the base constructor.
 */
using VelvaVan.UI.Services.Contracts;


namespace VelvaVan.UI.DataTemplateSelectors
{
    public class SmallItemsSelectListDataTemplateSelector : BaseListDataTemplateSelector
    {
        public IServiceDataService ServiceDataService { get; set; }

        public SmallItemsSelectListDataTemplateSelector(IListDataTemplateService listDataTemplateService) : base(listDataTemplateService) { }
    }
}
