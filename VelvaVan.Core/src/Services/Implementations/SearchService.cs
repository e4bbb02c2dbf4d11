/*
 * Sends search requests to a web service and keeps an in-memory list of selected typicals. Each
 * tree-scoped request first awaits GetTreeID, which goes through GetTreeSetting. The first
 * successful fetch caches the tree ID in _treeID, so later calls skip the server until a Reset or
 * LogoutSuccess command clears it. Region-scoped calls use the current user's WorkflowRegion,
 * lowercased with the invariant culture. Saved suggestions go through the domain entities cache,
 * and selecting typicals also records distinct product names so each product is tracked once.
 */
using Pelvilix.Enums;
using Pelvilix.Data.Models;
using System.Globalization;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelvaVan.Standard.Models.Web.Requests;
using VelvaVan.Standard.Models.Web.Responses;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Search;
using VelvaVan.Data.Models.Web.Requests;
using VelvaVan.Data.Models.App.Search;
using System.Linq;
using VelvaVan.Standard.Models.Web.Requests.Solutions;
using VelvaVan.Data.Services.Contracts;
using VelvaVan.Data.Models.Web.Responses;
using System;
using VelvaVan.Services.Contracts;
using VelvaVan.Core.Constants;

namespace VelvaVan.Services.Implementations
{
    public class SearchService : Pelvilix.Services.BaseService<enCustomCommand>, ISearchService
    {
        private readonly ITrackService _trackService;
        private readonly IUserService _userService;

        /// <summary>
        /// Cached tree ID; empty means it has not been fetched yet, so the next GetTreeSetting call
        /// goes to the server.
        /// </summary>
        private string _treeID = string.Empty;
        /// <summary>
        /// Selected typicals in the order they were added, kept unique by IdJson through the
        /// IsSolutionSelected check in AddSelectedSolution.
        /// </summary>
        private readonly IList<Typical> _selectedSolutions = new List<Typical>();
        /// <summary>
        /// Distinct SelectedProductName values of added typicals; a product is tracked only when
        /// its name first enters this list.
        /// </summary>
        private readonly IList<string> _selectedProductNames = new List<string>();

        public SearchService(IUserService userService,
                                     ITrackService trackService)
        {
            _trackService = trackService;
            _userService = userService;
        }

        #region Public methods
        public async Task<Response<List<VelvaVan.Standard.Models.App.Entities.Product>>> GetDirectSearchProducts(DirectSearchProductsResponse item)
        {
            //track without waiting result - fire and forget
            Task.Run(async () => await _trackService.TrackDirectSearch());

            // Because GetTreeID throws when the tree setting cannot be fetched, this method throws
            // in that case instead of returning an unsuccessful Response.
            return await _webService.SendPostRequest<DirectSearchProductsResponse, List<VelvaVan.Standard.Models.App.Entities.Product>>(item, await GetTreeID());
        }

        public async Task<Response<List<VelvaVan.Standard.Models.App.Entities.Product>>> GetProductResults(ProductsRequest item)
        {
            return await _webService.SendPostRequest<ProductsRequest, List<VelvaVan.Standard.Models.App.Entities.Product>>(item, await GetTreeID());
        }

        public async Task<Response<List<Typical>>> GetTypicalResults(TypicalsResultRequest item, enSortType sortType)
        {
            // Sort mapping: NameAsc gives "asc", NameDesc gives "desc", and any other value sends
            // an empty string.
            return await _webService.SendPostRequest<TypicalsResultRequest, List<Typical>>(item, 
                                                                                           await GetTreeID(),
                                                                                           sortType == enSortType.NameAsc ? "asc" : sortType == enSortType.NameDesc ? "desc" : string.Empty);
        }

        public async Task<Response<List<Typical>>> GetTypicalResults(IEnumerable<Typical> items)
        {
            var response = new Response<List<Typical>>();
            // The request carries the ExternalId of each given typical in enumeration order; the
            // empty Response created above is replaced by the service result.
            response = await _webService.SendPostRequest<TypicalsRequest, List<Typical>>(new TypicalsRequest() { TypicalIDs = items.Select(x => x.ExternalId).ToList() }, await GetTreeID());

            //hard filter
            if (response.IsSuccess
                && response.Model != null)
                response.Model = response.Model.Where(x => x.Documents?.Any() == true).ToList();

            // On success the model has lost every typical whose Documents is null or empty, e.g.
            // three returned with one lacking documents leaves two; on failure it is returned
            // unfiltered.
            return response;
        }

        public async Task<Response<IList<GuidedSearchStepData>>> GetGuidedSearchRootOptions()
        {
            return await _webService.SendGetRequest<IList<GuidedSearchStepData>>(await GetTreeID());
        }

        public async Task<Response<IList<GuidedSearchOption>>> GetGuidedSearchChildOptions(string externalId)
        {
            // The ids go in as tree ID first, then externalId.
            return await _webService.SendGetRequest<IList<GuidedSearchOption>>(ids: new object[] { await GetTreeID(), externalId });
        }

        public async Task<Response<Typical>> GetTypicalById(string id)
        {
            return await _webService.SendGetRequest<TypicalRequest, Typical>(true, ids: new object[] { await GetTreeID(), id});
        }

        public Task<Response<IList<AdditionalFilters>>> GetAdditionalFilters()
        {
            // Scoped by region rather than tree, so no tree ID is fetched; the region string comes
            // from the current user and is lowercased with the invariant culture, so the result
            // does not depend on the device culture.
            return _webService.SendGetRequest<IList<AdditionalFilters>>(_userService.CurrentUser.WorkflowRegion.ToLower(CultureInfo.InvariantCulture));
        }

        public Task<Response<List<string>>> PostAdditionalFilters(List<string> filters)
        {
            return _webService.SendPostRequest<PostSeconaryFiltersRequest, List<string>>(new PostSeconaryFiltersRequest() { Filters = filters },
                                                                                        _userService.CurrentUser.WorkflowRegion.ToLower(CultureInfo.InvariantCulture));
        }

        public async Task<Response<IList<SearchSuggestion>>> GetApprovalsSuggest(string inputjson)
        {
            var response = new Response<IList<SearchSuggestion>>();
            var suggestionRequest = new ApprovalSuggestionRequest()
            {
                text = inputjson,
                size = CommonConstants.API.csDirectSearchSuggestionsPortion,
                system = "string",
            };

            // Asks for at most csDirectSearchSuggestionsPortion approval suggestions matching the
            // typed text.
            var checkApprovals = await _webService.SendPostRequest<ApprovalSuggestionRequest, List<SuggestionApprovalNoResponse>>(suggestionRequest, await GetTreeID());
            response.IsSuccess = checkApprovals.IsSuccess;
            response.Exception = checkApprovals.Exception;

            // On failure the caller gets IsSuccess false and the copied Exception, with Model left
            // at its default.
            if (!checkApprovals.IsSuccess)
                return response;

            // A successful call with no matches leaves Model null rather than an empty list,
            // unlike GetTypicalsSuggest.
            response.Model = null;

            if (checkApprovals.Model != null
                && checkApprovals.Model.Any())
            {
                // Each approval result is wrapped in a SearchSuggestion built from it.
                response.Model = checkApprovals.Model.Select(x => new SearchSuggestion(x)).ToList();
            }

            return response;
        }

        public Task<List<SearchSuggestion>> GetSavedSearchResults()
        {
            return _domainEntitiesService.GetItemsFromCacheAsync<SearchSuggestion>();
        }

        public async Task<Response<IList<string>>> GetTypicalsSuggest(SearchSuggestion suggestionModel)
        {
            var response = new Response<IList<string>>();

            // Approval suggestions are resolved by approval number and all others by name; both
            // send suggestionModel.Name, only the request type differs.
            if (suggestionModel.IsApproval)
            {
                var typicalUnderApprovalsRequest = new SuggestionApprovalNoResponse()
                {
                    ApprovalNo = suggestionModel.Name
                };

                var getTypicalsFromApprovals = (await _webService.SendPostRequest<SuggestionApprovalNoResponse, List<string>>(typicalUnderApprovalsRequest, await GetTreeID()));
                response.IsSuccess = getTypicalsFromApprovals.IsSuccess;
                response.Model = getTypicalsFromApprovals.Model;
                response.Exception = getTypicalsFromApprovals.Exception;
            }
            else
            {
                var typicalsRequest = new SuggestionNameResponse()
                {
                    Name = suggestionModel.Name
                };

                var getTypicalsFromSearchName = await _webService.SendPostRequest<SuggestionNameResponse, List<string>>(typicalsRequest, await GetTreeID());
                response.IsSuccess = getTypicalsFromSearchName.IsSuccess;
                response.Model = getTypicalsFromSearchName.Model;
                response.Exception = getTypicalsFromSearchName.Exception;
            }

            // Model is normalized to an empty list even when the request failed, so callers can
            // enumerate it without a null check.
            if (response.Model == null)
                response.Model = new List<string>();

            return response;
        }

        public async Task<bool> SaveSearchedResult(SearchSuggestion selectedItem)
        {
            // Duplicates are judged by SearchSuggestionEqualityComparer; an existing match returns
            // true without writing to the cache.
            if ((await GetSavedSearchResults()).Contains(selectedItem, new SearchSuggestionEqualityComparer()))
                return true;

            // A new SearchSuggestion built from selectedItem is stored, not the passed instance.
            return await _domainEntitiesService.AddOrUpdateItem(new SearchSuggestion(selectedItem));
        }

        public async Task<Response<SearchTreeSetting>> GetTreeSetting()
        {
            var response = new Response<SearchTreeSetting>();

            // Only an empty cache triggers a server call; after one success every later call takes
            // the else branch.
            if (string.IsNullOrEmpty(_treeID))
            {
                response = await _webService.SendGetRequest<SearchTreeSetting>(_userService.CurrentUser.WorkflowRegion.ToLower(CultureInfo.InvariantCulture));

                if (response.IsValid())
                {
                    _treeID = response.Model.TreeID;
                }
                else
                {
                    // Failure throws instead of returning the response, so every tree-scoped
                    // method propagates it.
                    throw response.Exception;
                }
            }
            else
            {
                response.IsSuccess = true;
                // Built from the cache, so only TreeID is set on the returned setting.
                response.Model = new SearchTreeSetting() { TreeID = _treeID};
            }

            return response;
        }

        private async Task<string> GetTreeID()
        {
            // A successful GetTreeSetting has already stored the ID in _treeID, so repeated calls
            // here cost one server round trip in total.
            var response = await GetTreeSetting();

            if (response.IsValid())
            {
                return response.Model.TreeID;
            }
            else
                throw response.Exception;
        }
        #endregion

        #region IBaseService<enCustomCommand> implementation
        protected override void CommandsBusCommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            // Base handling runs before the service clears its own state.
            base.CommandsBusCommandExecutedProtected(command, customCommand, param);

            switch (command)
            {
                case enCommand.Reset:
                case enCommand.LogoutSuccess:

                    // Clearing the ID forces the next tree-scoped call to fetch the setting again,
                    // e.g. after logging in with another region.
                    _treeID = string.Empty;
                    _selectedSolutions.Clear();

                    break;

                default:
                    break;
            }
        }
        #endregion

        #region Public methods

        public void AddSelectedSolution(Typical typical)
        {
            // Adding a typical whose IdJson is already selected does nothing, including no
            // tracking.
            if (IsSolutionSelected(typical))
                return;

            _selectedSolutions.Add(typical);

            // The product is tracked only the first time its name is seen, while the typical below
            // is tracked on every successful add; two typicals of one product give one product
            // event and two typical events.
            if (!_selectedProductNames.Contains(typical.SelectedProductName))
            {
                _selectedProductNames.Add(typical.SelectedProductName);

                //track without waiting result - fire and forget
                Task.Run(async () => await _trackService.TrackSelectProduct(typical.SelectedProductName));
            }

            //track without waiting result - fire and forget
            Task.Run(async () => await _trackService.TrackSelectTypical(typical.Name));
        }

        public void RemoveSelectedSolution(Typical typical)
        {
            // The stored instance matched by IdJson is removed, which may be a different object
            // from the argument.
            if (IsSolutionSelected(typical))
                _selectedSolutions.Remove(_selectedSolutions.FirstOrDefault(x => x.IdJson == typical.IdJson));

            foreach (var name in _selectedProductNames)
                if (!_selectedSolutions.Any(x => x.SelectedProductName == name))
                {
                    _selectedProductNames.Remove(typical.SelectedProductName);
                    break;
                }
        }

        public bool IsSolutionSelected(Typical typical)
        {
            return _selectedSolutions.Any(x => x.IdJson == typical.IdJson);
        }

        public IList<Typical> GetSelectedSolutions()
        {
            // Returns the live internal list, so changes made by the caller alter the service's
            // selection.
            return _selectedSolutions;
        }

        public void ClearSelectedSolutions()
        {
            _selectedSolutions.Clear();
        }
        #endregion
    }
}
