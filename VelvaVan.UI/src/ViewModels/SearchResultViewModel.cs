/*
 * Shows the results of a search as a list of products and, for the selected product, a paged list
 * of typicals loaded from the search service. On navigation the products come either from header
 * options and inputs or from a direct search. The first product is then selected and the base
 * class's remaining-items command runs, whose handler requests typicals for the selected product
 * using the current page index, sort order and filters. Choosing another product, changing the
 * sort or applying secondary filters clears the typicals, resets the page index and loads again.
 * The solutions held as selected by the search service set the title count and whether the next
 * step, saving or assigning them to a project, is enabled.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Data.Models.App.Search;
using VelvaVan.Data.Models.App.UserDialogs;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Arguments;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Search;
using VelvaVan.Standard.Models.App.UserDialogs;
using VelvaVan.Standard.Models.Web.Requests;
using VelvaVan.Standard.Models.Web.Responses;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.ViewModels
{
    public class SearchResultViewModel : BaseApplicationViewModel<SearchNavigationArgs>
    {
        /// <summary>
        /// Empty for option-based searches; holds the direct search text when the search is by
        /// approval number, and is passed with every typicals request.
        /// </summary>
        private string _approvalNo;

        /// <summary>
        /// Option ids taken from the navigation model's ExternalIds. They are sent with product and
        /// typical requests and parsed as ints when solutions are saved. An empty list makes
        /// GetProducts report no result without calling the service.
        /// </summary>
        private List<string> _headerOptions;
        /// <summary>
        /// Copy of Model.Inputs taken on navigation, copied again into each products request.
        /// </summary>
        private List<InputOption> _inputsOption;

        /// <summary>
        /// Reference sort value; IsSortByDefault is true when SortBy equals it.
        /// </summary>
        private readonly enSortType _sortByDefault;

        /// <summary>
        /// Filter groups offered in the secondary filters dialog; loaded after the products on
        /// navigation and left unchanged if that call fails.
        /// </summary>
        private List<AdditionalFilters> _additionalFilters;
        /// <summary>
        /// Filters chosen in the dialog. It starts as an empty list so the Select calls that build
        /// requests work before any choice, and it is replaced by the dialog's result.
        /// </summary>
        private List<AdditionalFilter> _selectedFilters = new List<AdditionalFilter>();

        /// <summary>
        /// Set on each option-based product load; copied onto every loaded Typical and, when true,
        /// triggers the disclaimer popup.
        /// </summary>
        private bool _isWoodFloorTypicals;

        #region ProductsList
        /// <summary>
        /// Products of the current search; the first one with IsSelected supplies the ExternalId
        /// used to load typicals.
        /// </summary>
        public ObservableRangeCollection<ProductViewModel> ProductsList { get; set; } = new ObservableRangeCollection<ProductViewModel>();
        #endregion

        #region TypicalsList
        /// <summary>
        /// Typicals of the selected product, appended one page at a time and cleared whenever the
        /// product, sort or filters change.
        /// </summary>
        public ObservableRangeCollection<TypicalViewModelItem> TypicalsList { get; set; } = new ObservableRangeCollection<TypicalViewModelItem>();
        #endregion

        #region IsResultlabelVisible Property
        private bool _IsResultlabelVisible;
        public bool IsResultlabelVisible
        {
            get => _IsResultlabelVisible;
            set => SetProperty(ref _IsResultlabelVisible, value);
        }
        #endregion

        #region IsDirectSearch Property
        private bool _IsDirectSearch;
        public bool IsDirectSearch
        {
            get => _IsDirectSearch;
            set => SetProperty(ref _IsDirectSearch, value);
        }
        #endregion

        #region IsNoResult Property
        private bool _IsNoResult;
        public bool IsNoResult
        {
            get => _IsNoResult;
            set => SetProperty(ref _IsNoResult, value);
        }
        #endregion

        #region IsShowViewPanel Property
        private bool _IsShowViewPanel;
        public bool IsShowViewPanel
        {
            get => _IsShowViewPanel;
            set => SetProperty(ref _IsShowViewPanel, value);
        }
        #endregion

        #region SortBy Property
        private enSortType _SortBy;
        public enSortType SortBy
        {
            get => _SortBy;
            set => SetProperty(ref _SortBy, value);
        }
        #endregion

        #region IsSortByDefault Property
        private bool _IsSortByDefault;
        public bool IsSortByDefault
        {
            get => _IsSortByDefault;
            set => SetProperty(ref _IsSortByDefault, value);
        }
        #endregion

        #region IsFilterActive Property
        /// <summary>
        /// Computed with no setter, so OnOkSelectSecondaryFilterByPopUp raises its change
        /// notification by hand after replacing the filters.
        /// </summary>
        public bool IsFilterActive => _selectedFilters != null && _selectedFilters.Any();
        #endregion

        public SearchResultViewModel()
        {
            IsResultlabelVisible = false;

            SelectedProductCommand = new AsyncCommand<object>(nameof(SelectedProductCommand), HandleSelectedProduct);

            SetGridViewTemplateCommand = new AsyncCommand(nameof(SetGridViewTemplateCommand), OnSetGridViewTemplateCommand);

            SetListViewTemplateCommand = new AsyncCommand(nameof(SetListViewTemplateCommand), OnSetListViewTemplateCommand);

            OpenSecondaryFiltersDialogCommand = new AsyncCommand(nameof(OpenSecondaryFiltersDialogCommand), OnOpenSecondaryFiltersDialogCommand);

            SortByNameCommand = new AsyncCommand(nameof(SortByNameCommand), OnSortByNameCommand);

            ShowProductInfoCommand = new AsyncCommand<ProductViewModel>(nameof(ShowProductInfoCommand), OnShowProductInfoCommand);

            // The starting template comes from the stored setting, so the grid or list choice
            // carries over between visits.
            ItemTemplateType = _settingsService.SearchResultGridView ? enItemTemplate.GridView : enItemTemplate.ListView;
        }

        #region Properties
        public ICommand SelectedProductCommand { get; }

        public ICommand ShowProductInfoCommand { get; }

        public IAsyncCommand SetGridViewTemplateCommand { get; }

        public IAsyncCommand SetListViewTemplateCommand { get; }

        public IAsyncCommand OpenSecondaryFiltersDialogCommand { get; }

        public IAsyncCommand SortByNameCommand { get; }
        #endregion

        #region Commands Methods
        /// <summary>
        /// Collapses the first other expanded product, expands the tapped one if it was collapsed,
        /// then opens the info popup for it; an already expanded product stays expanded.
        /// </summary>
        private Task OnShowProductInfoCommand(ProductViewModel productViewModel)
        {
            var expandedItem = ProductsList.FirstOrDefault(x => x.IsExpanded);
            if (!productViewModel.IsExpanded)
            {
                if (expandedItem != null)
                    expandedItem.IsExpanded = false;
                productViewModel.IsExpanded = true;
            }

            return _navigationService.Navigate("csProductInfoPopUp", new PopupInfo<ProductViewModel>(productViewModel), true);
        }

        /// <summary>
        /// A tap on an expanded product only collapses it. Otherwise the selection moves to the
        /// list item with the same Model.ID, and typicals are cleared and reloaded from page zero;
        /// tapping the already selected product finds equal indexes and does nothing.
        /// </summary>
        private Task HandleSelectedProduct(object obj)
        {
            var selectedvm = obj as ProductViewModel;
            if (selectedvm.IsExpanded)
            {
                selectedvm.IsExpanded = false;
                return Task.CompletedTask;
            }

            var prevSelectedItem = ProductsList.FirstOrDefault(x => x.IsSelected);
            var selectedIndex = prevSelectedItem == null ? -1 : ProductsList.IndexOf(prevSelectedItem);
            // Looked up by Model.ID so the item changed is the instance held in ProductsList;
            // First throws if no product has that ID.
            var index = ProductsList.IndexOf(ProductsList.First(x => x.Model.ID == selectedvm.Model.ID));

            if (index != selectedIndex)
            {
                if (selectedIndex != -1)
                    ProductsList[selectedIndex].IsSelected = false;
                ProductsList[index].IsSelected = true;

                TypicalsList.Clear();

                ResetPortionIndex();

                return RemainingItemsThresholdReachedCommand.ExecuteAsync();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing if grid is already active; otherwise stores the choice and refreshes, which
        /// rebuilds the typical items with the new template type.
        /// </summary>
        private Task OnSetGridViewTemplateCommand()
        {
            if (ItemTemplateType == enItemTemplate.GridView)
                return Task.CompletedTask;

            ItemTemplateType = enItemTemplate.GridView;
            _settingsService.SearchResultGridView = true;
            return RefreshCommand.ExecuteAsync();
        }

        /// <summary>
        /// Mirror of the grid handler for the list template.
        /// </summary>
        private Task OnSetListViewTemplateCommand()
        {
            if (ItemTemplateType == enItemTemplate.ListView)
                return Task.CompletedTask;

            ItemTemplateType = enItemTemplate.ListView;
            _settingsService.SearchResultGridView = false;
            return RefreshCommand.ExecuteAsync();
        }

        /// <summary>
        /// The dialog receives the current filter lists; its OK action hands the chosen list to
        /// OnOkSelectSecondaryFilterByPopUp.
        /// </summary>
        private Task OnOpenSecondaryFiltersDialogCommand()
        {
            var info = new SecondaryFiltersPopupInfo
            {
                Filters = _additionalFilters,
                SelectedFilters = _selectedFilters,
                OkAction = OnOkSelectSecondaryFilterByPopUp
            };
            return _navigationService.NavigateModal("csSecondaryFiltersUserDialog", info);
        }
        #endregion

        /// <summary>
        /// Runs only once at least one solution is selected; opens the project selection dialog in
        /// assign mode with OnSelectProject as its callback.
        /// </summary>
        protected override Task OnNextCommand()
        {
            if (!IsCanMoveNext)
                return Task.CompletedTask;

            return _projectServices.ShowProjectSelectionDialog(OnSelectProject,
                                                               _translateExtensionService.Translate("fs_s.dashboard.save_solutions"),
                                                               _translateExtensionService.Translate("fs_s.solution_details.modal_buttons.save"),
                                                               enOpeningProjectDialogMode.AssignSolutions);
        }

        /// <summary>
        /// Expects a Tuple&lt;bool, object&gt;: Item1 true saves the selected solutions without a
        /// project, false assigns them to the project or project level in Item2. Any other result
        /// returns at once. Errors are logged and shown as a message.
        /// </summary>
        private async Task OnSelectProject(object result)
        {
            try
            {
                if (!(result is Tuple<bool, object> param))
                    return;

                // Product group IDs are sent only for non-JALLALIA users with header options, and each
                // option string is parsed as an int. Convert.ToInt32 throws on text that is not a
                // number; that exception is caught below and shown as an error message. Example:
                // options "12","40" become [12, 40].
                List<int> productGroupIdsForJALLALIAState = _headerOptions == null || !_headerOptions.Any() || _userService.CurrentUser.IsJALLALIA ? null : new List<int>(_headerOptions.Select(x => Convert.ToInt32(x)));

                if (param.Item1)
                    await _solutionServices.SaveUnAssignedSolutionUI(_userService.CurrentUser.IsJALLALIA,
                                                                     productGroupIdsForJALLALIAState,
                                                                     _searchService.GetSelectedSolutions().ToArray());
                else
                {
                    // Both casts are tried: for a Project the tuple holds nulls, and for a project
                    // level the project argument is null while the tuple carries its project and
                    // level. If Item2 is neither, nothing is saved.
                    var project = param.Item2 as Project;
                    var projectLevelResult = param.Item2 as ProjectLevelViewModel;
                    if (project != null || projectLevelResult != null)
                        await _solutionServices.AssignSolutionToProjectUI(_searchService.GetSelectedSolutions().ToList(),
                                                                          project,
                                                                          _userService.CurrentUser.IsJALLALIA,
                                                                          productGroupIdsForJALLALIAState,
                                                                          new Tuple<Project, ProjectLevel>(projectLevelResult?.Project, projectLevelResult?.Model));
                }
                // After a save or assignment every typical is unchecked.
                TypicalsList.ForEach(x => x.IsChecked = false);
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
                _commandsBus.RaiseCommand(enCommand.ShowErrorMessageStringCommand, ex.Message);
            }
            // Reached after both success and a caught error, so the busy flag is cleared either
            // way.
            IsBusy = false;
        }

        /// <summary>
        /// The dialog result is cast with as, so any other type sets the filters to null. Busy
        /// state wraps all the work, and the finally block leaves it even on the early returns.
        /// </summary>
        private async Task OnOkSelectSecondaryFilterByPopUp(object filters)
        {
            try
            {
                GoToBusyState();

                _selectedFilters = filters as List<AdditionalFilter>;

                RaisePropertyChanged(nameof(IsFilterActive));

                // JALLALIA users get a new server search with the filters applied. Other users keep the
                // product list and only hide products the filter endpoint did not return.
                if (_userService.CurrentUser.IsJALLALIA)
                {
                    TypicalsList.Clear();

                    ResetPortionIndex();

                    // Option-based searches reload products with the filters in the request;
                    // direct searches repeat the original query, using the stored response ids
                    // when present and the search argument otherwise.
                    if (string.IsNullOrEmpty(Model.DirectSearchText))
                    {
                        await GetProducts();
                        return;
                    }
                    if (Model.SearchResponse != null)
                        await GetDirectSearchProducts(new List<string>(), Model.SearchResponse);
                    else
                        await GetDirectSearchProducts(Model.SearchArg);
                    return;
                }
                else
                {
                    // With no filters left, every product is shown again; typicals are reloaded
                    // only when no product was selected, so an existing selection keeps its
                    // typicals.
                    if (!_selectedFilters.Any())
                    {
                        IsNoResult = false;

                        ProductsList.ForEach(x => x.IsVisible = true);

                        if (ProductsList.Any())
                        {
                            if (!ProductsList.Any(x => x.IsSelected))
                            {
                                ProductsList[0].IsSelected = true;

                                TypicalsList.Clear();

                                ResetPortionIndex();

                                await RemainingItemsThresholdReachedCommand.ExecuteAsync();
                            }
                        }
                        return;
                    }

                    // The service returns the PDP ids that match the filters; products are hidden
                    // rather than removed, and a failed call leaves visibility unchanged.
                    var result = await _searchService.PostAdditionalFilters(_selectedFilters.Select(x => x.Value).ToList());
                    if (!result.IsSuccess)
                        return;

                    var filteredProductIds = result.Model;
                    // Example: returned ids [A, C] over products A, B, C leave A and C visible and
                    // hide B.
                    ProductsList.ForEach(x => x.IsVisible = filteredProductIds.Contains(x.Model.PDP_ID));

                    var existVisibleProduct = ProductsList.Any(x => x.IsVisible);
                    IsNoResult = !existVisibleProduct;
                    // When nothing is visible the selection is cleared so no typicals load, and
                    // the no-result state shows.
                    if (!existVisibleProduct)
                    {
                        ProductsList.ForEach(x => x.IsSelected = false);
                        return;
                    }

                    var selectedProduct = ProductsList.FirstOrDefault(x => x.IsSelected);
                    // A hidden or missing selection moves to the first visible product and its
                    // typicals load; for example, if B was selected and hidden, A becomes
                    // selected.
                    if (selectedProduct == null || !selectedProduct.IsVisible)
                    {
                        if (selectedProduct != null)
                            selectedProduct.IsSelected = false;

                        ProductsList.FirstOrDefault(x => x.IsVisible).IsSelected = true;

                        TypicalsList.Clear();

                        ResetPortionIndex();

                        await RemainingItemsThresholdReachedCommand.ExecuteAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
            }
            finally
            {
                GoOutFromBusyState();
            }
        }

        /// <summary>
        /// Offers three sort choices with Rank first; its label depends on IsJALLALIAVersion. The
        /// current SortBy is preselected, and the pick comes back through CancelAction, with empty
        /// OK and cancel texts.
        /// </summary>
        private Task OnSortByNameCommand()
        {
            var loc = new List<DialogAction>
            {
                new DialogAction
                {
                    Translation = _translateExtensionService.Translate((IsJALLALIAVersion ? "csPopularDefault" : "csMostRelevant")),
                    Id = (int)enSortType.Rank, Description=_translateExtensionService.Translate("csDefault")
                },
                new DialogAction
                {
                    Translation = _translateExtensionService.Translate("FilterNameAZ"),
                    Id = (int)enSortType.NameAsc
                },
                new DialogAction
                {
                    Translation = _translateExtensionService.Translate("FilterNameZA"),
                    Id = (int)enSortType.NameDesc
                },
            };

            var sortByInfo = new SelectActionPopupInfo
            {
                Actions = loc,
                InputAction = (int)SortBy,
                OkText = string.Empty,
                CancelText = string.Empty,
                CancelAction = OnOkSelectSortByPopUp,
                Title = _translateExtensionService.Translate("Sort")
            };

            return _navigationService.NavigateModal("csSelectActionUserDialog", sortByInfo);
        }

        /// <summary>
        /// Picking the current sort does nothing. Otherwise the page index is reset before the new
        /// SortBy is set, the default flag is updated, and typicals reload from the first page in
        /// the new order.
        /// </summary>
        private Task OnOkSelectSortByPopUp(object arg)
        {
            var selectedSortByType = (arg as DialogAction).Id;
            if (SortBy == (enSortType)selectedSortByType)
                return Task.CompletedTask;

            ResetPortionIndex();

            SortBy = (enSortType)selectedSortByType;

            IsSortByDefault = _SortBy == _sortByDefault;

            TypicalsList.Clear();

            return RemainingItemsThresholdReachedCommand.ExecuteAsync();
        }

        /// <summary>
        /// Clears the products and builds the request before checking for options. After the
        /// service call the code may continue off the UI thread because of ConfigureAwait(false),
        /// so the list change and the popup run through ExecuteInMainThreadAsync.
        /// </summary>
        private async Task GetProducts()
        {
            ProductsList.Clear();

            ProductsRequest request = new ProductsRequest
            {
                Options = _headerOptions,
                Inputs = _inputsOption == null ? null : new List<InputOption>(_inputsOption),
                AdditionalFilters = _selectedFilters.Select(x => x.Value).ToList()
            };

            if (_headerOptions.Count == 0)
            {
                IsResultlabelVisible = false;
                IsNoResult = true;
                return;
            }

            var response = await _searchService.GetProductResults(request).ConfigureAwait(false);
            // A failed call and an empty result both show the no-result state.
            if (!response.IsSuccess || !response.Model.Any())
            {
                IsResultlabelVisible = false;
                IsNoResult = true;
                return;
            }
            // True only for non-JALLALIA users whose options include any id from
            // CommonConstants.WoodFloorOptiondIDs.
            _isWoodFloorTypicals = !_userService.CurrentUser.IsJALLALIA && _headerOptions.Any(x => CommonConstants.WoodFloorOptiondIDs().Contains(x));

            var products = response.Model.Select(x => new ProductViewModel(x)).ToList();

            await _essentialsService.ExecuteInMainThreadAsync(() =>
             {
                 ProductsList.AddRange(products, NotifyCollectionChangedAction.Add);
             });
            IsResultlabelVisible = true;

            // Selecting the first product before the remaining-items command gives its handler a
            // selected product to load typicals for.
            ProductsList[0].IsSelected = true;
            await RemainingItemsThresholdReachedCommand.ExecuteAsync();

            // The disclaimer is raised only after the first typicals page has been requested.
            if (_isWoodFloorTypicals)
            {
                await _essentialsService.ExecuteInMainThreadAsync(() =>
                {
                    _commandsBus.RaiseCommand(enCommand.ShowMessageContentPopUpCommand, Pelvilix.Services.DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, new Pelvilix.Data.Models.MessagePopupInfo
                    {
                        OkText = _translateExtensionService.Translate("csOK", true),
                        Message = _translateExtensionService.Translate("fs_cs.info_disclaimer"),
                        IsTitleVisible = false
                    }));
                });
            }
        }

        /// <summary>
        /// Stored response ids come first, then values, in one id list; options are always sent
        /// empty. Example: response ["7","9"] with values ["3"] sends pdpIds ["7","9","3"].
        /// </summary>
        private async Task GetDirectSearchProducts(IList<string> values, IList<string> response = null)
        {
            ProductsList.Clear();

            DirectSearchProductsResponse request = new DirectSearchProductsResponse
            {
                options = new List<int>(),
                pdpIds = new List<string>(),
                AdditionalFilters = _selectedFilters.Select(x => x.Value).ToList()
            };
            if (response != null)
                foreach (var id in response)
                    request.pdpIds.Add(id);
            request.pdpIds.AddRange(values);

            var search = await _searchService.GetDirectSearchProducts(request);
            if (!search.IsSuccess || !search.Model.Any())
            {
                IsResultlabelVisible = false;
                IsNoResult = true;
                return;
            }
            // Products are added one at a time, and the first is then selected to start loading
            // typicals.
            search.Model.Select(x => new ProductViewModel(x))?.ForEach(x => ProductsList.Add(x));
            IsResultlabelVisible = true;

            ProductsList[0].IsSelected = true;
            await RemainingItemsThresholdReachedCommand.ExecuteAsync();
        }

        /// <summary>
        /// Loading takes two calls: the first returns typical ids for page PortionIndex in the
        /// SortBy order, and the second fetches those typicals, which are appended. Header options
        /// are sent only for option-based searches. Filters are sent only for JALLALIA users,
        /// because other users filter products locally. An empty id page appends nothing and skips
        /// ApplyCheckedChanged.
        /// </summary>
        private async Task GetTypicalIds(int externalId, string approvalNo = null)
        {
            try
            {
                TypicalsResultRequest request = new TypicalsResultRequest();
                if (string.IsNullOrEmpty(Model.DirectSearchText))
                {
                    request.SelectedOptions = _headerOptions;
                    request.Inputs = Model.Inputs;
                }
                request.ProductID = externalId;

                // A direct search never sets options, so an empty list is sent in their place.
                if (request.SelectedOptions == null)
                    request.SelectedOptions = new List<string>();

                // Inputs are sent for both kinds of search.
                request.Inputs = Model.Inputs;
                request.Page = PortionIndex;
                request.ApprovalNo = approvalNo;
                if (_userService.CurrentUser.IsJALLALIA)
                    request.AdditionalFilters = _selectedFilters.Select(x => x.Value).ToList();

                var response = await _searchService.GetTypicalResults(request, SortBy).ConfigureAwait(false);
                if (!response.IsSuccess)
                    return;

                if (response.Model != null && response.Model.Any())
                {
                    var response2 = await _searchService.GetTypicalResults(response.Model).ConfigureAwait(false);
                    if (response2.IsSuccess && response2.Model != null && response2.Model.Any())
                        await FillTypicalListByModels(response2.Model);

                    ApplyCheckedChanged();
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
            }
            finally
            {
                // Runs on every outcome; it reflects whether products exist, not whether any
                // typicals were found.
                IsNoResult = !ProductsList.Any();
            }
        }

        /// <summary>
        /// Copies the wood floor flag onto each model, wraps each in an item using the current
        /// template, and adds all of them on the main thread in a single range.
        /// </summary>
        private Task FillTypicalListByModels(List<Typical> models)
        {
            foreach (var typical in models)
                typical.IsWoodFlooTypical = _isWoodFloorTypicals;

            var vms = models.Select(x => new TypicalViewModelItem(x, ItemTemplateType, false, true, this)).ToList();
            return _essentialsService.ExecuteInMainThreadAsync(() =>
            {
                TypicalsList.AddRange(vms, NotifyCollectionChangedAction.Add);
            });
        }

        /// <summary>
        /// The base call sets Model from the navigation arguments, and the direct search text then
        /// decides which load path runs. Afterwards all products are made visible and the view
        /// panel shows only if any exist. The filter groups load last. Exceptions are logged and
        /// shown, and the busy state is always left.
        /// </summary>
        protected override async Task OnNavigatedProtected(object p)
        {
            GoToBusyState();

            try
            {
                await base.OnNavigatedProtected(p);

                IsDirectSearch = !string.IsNullOrEmpty(Model.DirectSearchText);
                if (string.IsNullOrEmpty(Model.DirectSearchText))
                {
                    _approvalNo = string.Empty;
                    _inputsOption = new List<InputOption>(Model.Inputs);
                    _headerOptions = Model.ExternalIds;
                    await GetProducts();
                }
                else
                {
                    // Approval number searches keep the search text so typicals requests can pass
                    // it as ApprovalNo.
                    _approvalNo = Model.IsSearchByApproval ? Model.DirectSearchText : string.Empty;
                    if (Model.SearchResponse != null)
                        await GetDirectSearchProducts(new List<string>(), Model.SearchResponse);
                    else
                        await GetDirectSearchProducts(Model.SearchArg);
                }

                ProductsList.ForEach(x => x.IsVisible = true);
                IsShowViewPanel = ProductsList.Any();

                var additionalFilters = await _searchService.GetAdditionalFilters();
                if (additionalFilters.IsSuccess)
                    _additionalFilters = additionalFilters.Model.ToList();
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
                _commandsBus.RaiseCommand(enCommand.ShowErrorMessageStringCommand, ex.Message);
            }
            finally
            {
                GoOutFromBusyState();
            }
        }

        /// <summary>
        /// Paging handler: loads the next typicals page for the first selected product; the page
        /// number comes from the PortionIndex property.
        /// </summary>
        protected override Task OnRemainingItemsThresholdReachedCommandProtected(int portionIndex)
        {
            return GetTypicalIds(ProductsList.First(x => x.IsSelected).Model.ExternalId, _approvalNo);
        }

        /// <summary>
        /// Count of loaded typicals, used by the base class's paging.
        /// </summary>
        protected override int GetCurrentItemsCount()
        {
            return TypicalsList?.Count() ?? 0;
        }

        /// <summary>
        /// Rebuilds the typicals from the models already loaded, with no server call, so a template
        /// change takes effect. The short delay comes after Clear and before the items are added
        /// again, and checked state is then re-evaluated.
        /// </summary>
        protected override async Task RefreshProtectedAsync()
        {
            var items = TypicalsList.Select(x => x.Model).ToList();
            TypicalsList.Clear();
            await Task.Delay(TimeSpan.FromSeconds(.1));
            await FillTypicalListByModels(items);
            ApplyCheckedChanged();
        }

        /// <summary>
        /// Enables the next step when any solution is selected and refreshes the title count;
        /// protected internal, so other types in the assembly can call it.
        /// </summary>
        protected internal void ApplyCheckedChanged()
        {
            IsCanMoveNext = _searchService.GetSelectedSolutions().Any();
            UpdateTranslationsProtected();
        }

        /// <summary>
        /// Returns early while the search service is null. The title is the translated label
        /// followed by the selected solution count, for example "label (3)".
        /// </summary>
        protected override void UpdateTranslationsProtected()
        {
            if (_searchService == null)
                return;

            Title = $"{_translateExtensionService.Translate("fs_s.dashboard.save_solutions")} ({_searchService.GetSelectedSolutions().Count()})";
        }
    }
}
