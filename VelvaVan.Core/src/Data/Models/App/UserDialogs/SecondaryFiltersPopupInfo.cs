/*
 * Extends PopupInfo with a list of filter groups and a separate list of single filters marked as
 * selected.
 */
namespace VelvaVan.Data.Models.App.UserDialogs
{
    using System.Collections.Generic;
    using Pelvilix.Data.Models;
    using VelvaVan.Data.Models.App.Search;

    public class SecondaryFiltersPopupInfo : PopupInfo
    {
        public IList<AdditionalFilters> Filters { get; set; }

        public IList<AdditionalFilter> SelectedFilters { get; set; }
    }
}
