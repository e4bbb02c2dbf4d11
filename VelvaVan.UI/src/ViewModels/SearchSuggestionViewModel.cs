/*
 * Turns a search suggestion into a list item that shows its name next to an approval or product
 * icon.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Entities;

namespace VelvaVan.UI.ViewModels
{
    public class SearchSuggestionViewModel : BaseApplicationViewModelItem<SearchSuggestion>
    {
        public SearchSuggestionViewModel(SearchSuggestion searchSuggestion) : base(searchSuggestion)
        {
            Title = searchSuggestion.Name;
            Image = searchSuggestion.IsApproval ? Icons.csAPPROVAL_ICON : Icons.csPRODUCT_ICON;
            // A null name gives an empty automation id.
            AutomationId = searchSuggestion.Name ?? "";
        }
    }
}
