/*
 * Treats two suggestions as equal when IsApproval and Name both match exactly; every suggestion
 * hashes to 1, so hashed sets decide by Equals alone.
 */
using System.Collections.Generic;

namespace VelvaVan.Standard.Models.App.Entities
{
    public class SearchSuggestionEqualityComparer: IEqualityComparer<SearchSuggestion>
    {
        public bool Equals(SearchSuggestion x, SearchSuggestion y)
        {
            return x.IsApproval == y.IsApproval && x.Name == y.Name;
        }

        public int GetHashCode(SearchSuggestion obj)
        {
            return 1;
        }
    }
}
