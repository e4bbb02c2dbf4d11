/*
 * Contract for search: tree settings, product and typical results, guided search root and child
 * options, suggestions, saved searches and additional filters, all asynchronous and mostly wrapped
 * in Response. The last five members are synchronous and add, remove, list, test and clear a
 * selection of typicals.
 */
using VelvaVan.Data.Models.App.Search;
using VelvaVan.Data.Models.Web.Responses;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Search;
using VelvaVan.Standard.Models.Web.Requests;
using VelvaVan.Standard.Models.Web.Responses;
using System.Collections.Generic;
using System.Threading.Tasks;
using Pelvilix.Data.Models;

namespace VelvaVan.Services.Contracts
{
    public interface ISearchService
    {
        Task<Response<SearchTreeSetting>> GetTreeSetting();
        Task<Response<List<Product>>> GetProductResults(ProductsRequest item);
        Task<Response<List<Product>>> GetDirectSearchProducts(DirectSearchProductsResponse item);
        /// <summary>
        /// One overload takes a request with a sort type, the other a list of typicals already in
        /// hand.
        /// </summary>
        Task<Response<List<Typical>>> GetTypicalResults(TypicalsResultRequest item, enSortType sortType);
        Task<Response<List<Typical>>> GetTypicalResults(IEnumerable<Typical> items);
        Task<Response<Typical>> GetTypicalById(string id);
        Task<Response<IList<GuidedSearchStepData>>> GetGuidedSearchRootOptions();
        /// <summary>
        /// Child options are requested by an option's external ID string.
        /// </summary>
        Task<Response<IList<GuidedSearchOption>>> GetGuidedSearchChildOptions(string externalId);
        Task<Response<IList<SearchSuggestion>>> GetApprovalsSuggest(string inputjson);
        Task<Response<IList<string>>> GetTypicalsSuggest(SearchSuggestion suggestionModel);
        /// <summary>
        /// Saved searches come back as a plain list without a Response wrapper, unlike most other
        /// calls.
        /// </summary>
        Task<bool> SaveSearchedResult(SearchSuggestion selectedItem);
        Task<List<SearchSuggestion>> GetSavedSearchResults();
        Task<Response<IList<AdditionalFilters>>> GetAdditionalFilters();
        Task<Response<List<string>>> PostAdditionalFilters(List<string> filters);
        void AddSelectedSolution(Typical typical);
        void RemoveSelectedSolution(Typical typical);
        IList<Typical> GetSelectedSolutions();
        bool IsSolutionSelected(Typical typical);
        void ClearSelectedSolutions();
    }
}
