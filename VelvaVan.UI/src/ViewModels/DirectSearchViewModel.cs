/*
 * Drives the direct search page. Typing into SearchText schedules a delayed suggestion lookup on a
 * background task. Clearing the text reloads the saved earlier searches, and picking a suggestion
 * runs SearchCommand, which fetches results and opens the result page. Both loaders write the same
 * AutoSuggestionList, so whichever finishes last decides its content. Both loaders also pair
 * StartOperationUnit with FinishOperationUnit and raise the computed count and no-result
 * properties by hand.
 */
using VelvaVan.Standard.Models.App.Arguments;
using VelvaVan.Standard.Models.App.Entities;
using Xamarin.CommunityToolkit.ObjectModel;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models.Exceptions;
using Pelvilix.Enums;
using Pelvilix.Extensions;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.Services;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Pelvilix.MVVM.ViewModels;
using FFImageLoading.Forms;
 

namespace VelvaVan.UI.ViewModels
{
    public class DirectSearchViewModel : BaseApplicationViewModel
    {
        private SearchSuggestionViewModel _selectedItem;
        private bool _isAutoSuggestionVisible;
        private string _searchText;
        /// <summary>
        /// Sequence key for suggestion lookups. SearchText calls CancelExistedTasksBySequenceID on
        /// it for every change, and a lookup that finds its token cancelled leaves the list alone.
        /// </summary>
        private Guid _idSequenceOfSuggestionsTasks = Guid.NewGuid();
        private bool _IsAnySavedSearchSuggestionsAvailable = false;

        public ObservableRangeCollection<SearchSuggestionViewModel> AutoSuggestionList { get; set; } =
            new ObservableRangeCollection<SearchSuggestionViewModel>();

        public DirectSearchViewModel()
        {
            SearchCommand = new AsyncCommand("SearchCommand", async () => await Search());
        }

        public IAsyncCommand SearchCommand { get; }

        public bool IsAutoSuggestionVisible
        {
            get => _isAutoSuggestionVisible;
            set => SetProperty(ref _isAutoSuggestionVisible, value);
        }

        public string AutoSuggestionListCount => 
            $"{_translateExtensionService.Translate("csPreviousSearchResults")} {AutoSuggestionList.Count()}";

        /// <summary>
        /// True only when text has been typed and the list is empty, e.g. SearchText "xq" with no
        /// suggestions. Because it is computed, the loaders raise its change themselves.
        /// </summary>
        public bool IsNoResult =>
            !string.IsNullOrEmpty(_searchText) && AutoSuggestionList.Count() == 0;

        public string SearchText
        {
            set
            {
                if (_searchText != value)
                {
                    SetProperty(ref _searchText, value);
                    if (!string.IsNullOrEmpty(_searchText))
                    {
                        // Runs off the UI thread and is not awaited, so exceptions are left to
                        // SafeFireAndForget. The token comes from the sequence call made on every
                        // change.
                        Task.Run(async () => await GetAutoSuggestion(_searchText,
                            _idSequenceOfSuggestionsTasks.CancelExistedTasksBySequenceID()))
                            .SafeFireAndForget();
                    }
                    else
                    {
                        // Empty text stops the pending lookup, hides the list and shows saved
                        // searches instead, loaded on the main thread.
                        _idSequenceOfSuggestionsTasks.CancelExistedTasksBySequenceID();
                        IsAutoSuggestionVisible = false;
                        _essentialsService.ExecuteInMainThread(async () => await FillPreviousSearchResults());
                    }

                    SelectedItem = string.IsNullOrEmpty(_searchText) ? null : SelectedItem;
                }
            }
            get => _searchText;
        }

        public SearchSuggestionViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (_selectedItem != value)
                {
                    SetProperty(ref _selectedItem, value);
                    if (SelectedItem != null)
                    {
                        // Writes the field rather than SearchText, so no new lookup starts and no
                        // SearchText change is raised. Search then compares this value with
                        // SelectedItem.Model.Name.
                        _searchText = SelectedItem.Title;
                        IsAutoSuggestionVisible = false;
                        SearchCommand?.Execute();
                    }
                }
            }
        }

        public bool IsAnySavedSearchSuggestionsAvailable
        {
            get => _IsAnySavedSearchSuggestionsAvailable;
            set => SetProperty(ref _IsAnySavedSearchSuggestionsAvailable, value);
        }

        private async Task GetAutoSuggestion(string textSearched,CancellationToken token)
        {
            // A 0.7-second debounce. A lookup cancelled during the wait returns here, before
            // StartOperationUnit, so no FinishOperationUnit is owed.
            await Task.Delay(TimeSpan.FromSeconds(0.7));
            if (token.IsCancellationRequested)
            {
                return;
            }
            try
            {
                await StartOperationUnit();

                if (token.IsCancellationRequested)
                {
                    return;
                }

                // The list is shown and emptied before the service call, so old suggestions
                // disappear while the lookup runs.
                IsAutoSuggestionVisible = true;
                AutoSuggestionList.Clear();
                using (new ExecuteWithIsBusyOnTheCurrentPage("GetAutoSuggestion"))
                {
                    var result = await _searchService.GetApprovalsSuggest(textSearched);
                    
                    // Checked again after the call, so a late reply for older text does not fill
                    // the list.
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }
                    if (!result.IsSuccess)
                    {
                        throw result.Exception;
                    }

                    if (result.Model != null && result.Model.Any())
                    {
                        AutoSuggestionList.AddRange(result.Model.Select(x => new SearchSuggestionViewModel(x)), NotifyCollectionChangedAction.Add);
                    }
                    // Uses the current _searchText, not textSearched. Text cleared in the meantime
                    // therefore hides the list even when suggestions arrived.
                    IsAutoSuggestionVisible = !string.IsNullOrEmpty(_searchText) && AutoSuggestionList.Any();
                }
            }
            catch (ServerException ex)
            {
                // A failed result's exception lands in these handlers. A ServerException only logs
                // and leaves the page, while any other error also shows its message first.
                LogService.Log(ex, "", "GetAutoSuggestion");
                await _navigationService.PopAsync();
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", "GetAutoSuggestion");
                _commandsBus.RaiseCommand(enCommand.DisplayMessage,ex.Message);
                await _navigationService.PopAsync();
            }
            finally
            {
                // A cancelled lookup skips the notifications, but FinishOperationUnit still runs
                // to balance StartOperationUnit.
                if (!token.IsCancellationRequested)
                {
                    RaisePropertyChanged(nameof(AutoSuggestionListCount));
                    RaisePropertyChanged(nameof(IsNoResult));
                }
                FinishOperationUnit();
            }
        }

        /// <summary>
        /// Acts only for a chosen suggestion whose Model.Name equals SearchText. It fetches
        /// results, saves the choice as an earlier search, then navigates. IsBusy is reset on every
        /// path, including the return after navigation.
        /// </summary>
        private async Task Search()
        {
            IsBusy = true;
            try
            {
             
                var searchText = SearchText;

                if (SelectedItem !=null && searchText == SelectedItem.Model.Name)
                {
                    var response = await _searchService.GetTypicalsSuggest(SelectedItem.Model);
                    if (!response.IsSuccess)
                    {
                        throw response.Exception;
                    }
                    //save searched resul
                    await _searchService.SaveSearchedResult(SelectedItem.Model);
                    
                    SearchNavigationArgs arg = null;
                    // More than one result for an approval also passes the results as
                    // SearchResponse and forces IsSearchByApproval. Otherwise the flag comes from
                    // the model, so one result for an approval still gives true.
                    if (response.Model.Count() > 1
                        && SelectedItem.Model.IsApproval)
                    {
                        arg = new SearchNavigationArgs()
                        {
                            DirectSearchText = searchText,
                            SearchArg =  response.Model,
                            SearchResponse = response.Model,
                            IsSearchByApproval = true
                        };
                    }
                    else
                    {
                        arg = new SearchNavigationArgs()
                        {
                            DirectSearchText = searchText,
                            SearchArg =  response.Model
                            ,IsSearchByApproval = SelectedItem.Model.IsApproval  
                        };
                    }
                    await _navigationService.Navigate("csSearchResultView", arg);
                    return;
                }
                // Reached when nothing is selected or the text no longer matches the selection.
                _commandsBus.RaiseCommand(enCommand.DisplayToast, _translateExtensionService.Translate("PleaseselectfromLabel"));

            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", "Search");
                _commandsBus.RaiseCommand(enCommand.DisplayMessage, ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Replaces the suggestions with saved earlier searches. An empty result returns early and
        /// leaves the list and its visibility as they were, though the count and no-result changes
        /// are still raised.
        /// </summary>
        private async Task FillPreviousSearchResults()
        {
            IsBusy = true;
            try
            {
                await StartOperationUnit();
                var result = await _searchService.GetSavedSearchResults();
                if (!result.Any())
                {
                    return;
                }
                AutoSuggestionList.Clear();
                AutoSuggestionList.AddRange(result.Select(x => new SearchSuggestionViewModel(x)), NotifyCollectionChangedAction.Add);
                IsAutoSuggestionVisible = AutoSuggestionList.Any();
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", "FillPreviousSearchResults");
                _commandsBus.RaiseCommand(enCommand.DisplayMessage,ex.Message);
            }
            finally
            {
                RaisePropertyChanged(nameof(AutoSuggestionListCount));
                RaisePropertyChanged(nameof(IsNoResult));
                FinishOperationUnit();
                IsBusy = false;
            }
        }

        protected override async Task OnAppearingProtected()
        {
            await base.OnAppearingProtected();
            await FillPreviousSearchResults();
        }

        protected override void UpdateTranslationsProtected()
        {
            Title = _translateExtensionService.Translate("SearchLabel");
            // The count label holds translated text, so it is raised again on a language change.
            RaisePropertyChanged(nameof(AutoSuggestionListCount));
        }

        protected override Task OnSelectCommandProtected(object p)
        {
            // Any parameter that is not a SearchSuggestionViewModel becomes null and clears the
            // selection.
            SelectedItem = p as SearchSuggestionViewModel;
            return base.OnSelectCommandProtected(p);
        }
    }
}
