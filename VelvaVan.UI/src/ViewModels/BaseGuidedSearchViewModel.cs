/*
 * Drives a multi-step guided search: each step shows the child options of the option picked on the
 * previous step, fetched from the search service, until a pick has no children and the page moves
 * to search results. The root step comes from FillRootOptions or from navigation args, and every
 * tap goes through OnItemTappedCommand, then FillSelectedStep, then GetSearchOptions, which adds a
 * header entry and a stepper step. Steps, HeaderOptions and _inputs are shared state kept in step
 * with each other, and later entries are trimmed whenever an earlier answer changes. Selecting a
 * step, by code or by the user, runs OnSelectedStepChanged, which restores that step's stored
 * options unless _isNext marks a step that was just created.
 */
namespace VelvaVan.UI.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using VelvaVan.Core;
    using VelvaVan.Core.Constants;
    using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
    using VelvaVan.Standard.Models.App.Arguments;
    using VelvaVan.Standard.Models.App.Enums;
    using VelvaVan.Standard.Models.App.Search;
    using VelvaVan.Standard.Models.App.UserDialogs;
    using VelvaVan.UI.Arguments;
    using VelvaVan.UI.Views;

    using Pelvilix.Data.Extensions;
    using Pelvilix.Data.Models;
    using Pelvilix.Data.Models.Exceptions;
    using Pelvilix.Enums;
    using Pelvilix.MVVM;
    using Pelvilix.MVVM.Commands;
    using Pelvilix.MVVM.ViewModels;
    using Pelvilix.Services;
    using Pelvilix.Services.Contracts;
    using Pelvilix.MVVM.Extensions;

    public abstract class BaseGuidedSearchViewModel : BaseApplicationViewModel<GuidedSearchNavigationArgs, IGuidedSearchView>
    {
        private string _headerName;
        private bool _isFooterOptionVisible;
        private bool _isPreviewSelection;
        private string _titleName;
        /// <summary>
        /// Set by GetSearchOptions just before it adds a new step, so the OnSelectedStepChanged run
        /// caused by that addition skips restoring StepData (not filled yet); OnSelectedStepChanged
        /// resets it to false.
        /// </summary>
        private bool _isNext;
        /// <summary>
        /// Numeric inputs entered so far, each tagged with the zero-based step index it was entered
        /// on, so ClearFutureInputs can drop those from later steps; sent as Inputs with the search
        /// results navigation.
        /// </summary>
        private List<InputOption> _inputs { get; set; } = new List<InputOption>();
        /// <summary>
        /// Options of the step currently on screen; the backing list for both InputItems and
        /// GridItems, refilled through ClearItems and FillDisplayItems.
        /// </summary>
        private List<OptionItemViewModel> _items { get; set; } = new List<OptionItemViewModel>();

        /// <summary>
        /// Root header built by FillRootOptions, kept for derived classes.
        /// </summary>
        protected GuidedSearchItemViewModel _rootGuidedSearchViewModel;
        private bool _IsAllOptionsInputs;
        private StepItemViewModel _SelectedStep;
        private int _StepNumber;

        /// <summary>
        /// One entry per answered step in step order, plus extra entries that GetSearchOptions
        /// inserts for implied options; the selected options across all entries supply the
        /// ExternalIds for the search results.
        /// </summary>
        public List<GuidedSearchItemViewModel> HeaderOptions { get; set; }
        
        /// <summary>
        /// Filled only when every option of the current step is an input, followed by a proceed
        /// item.
        /// </summary>
        public ObservableCollection<OptionItemViewModel> InputItems { get; set; } = new ObservableCollection<OptionItemViewModel>();

        /// <summary>
        /// Rows of the option grid, used when the current step has at least one non-input option.
        /// </summary>
        public ObservableCollection<OptionItemsViewModel> GridItems { get; set; } = new ObservableCollection<OptionItemsViewModel>();
        
        public ICommand ItemTappedCommand { get; }
        
        /// <summary>
        /// Stepper entries; each Index is its 1-based position, assigned by AddStepToStepper when
        /// the step is added.
        /// </summary>
        public ObservableCollection<StepItemViewModel> Steps { get; set; } = new ObservableCollection<StepItemViewModel>();

        public ICommand BackStepCommand { get; set; }
        
        public ICommand StartOverCommand { get; }
        
        public ICommand ShowSearchResultsCommand { get; }
        
        public ICommand ShowInfoViewCommand { get; set; }
        
        public string HeaderOptionName
        {
            get => _headerName;
            set => SetProperty(ref _headerName, value);
        }

        public bool IsFooterOptionVisible
        {
            get => _isFooterOptionVisible;
            set => SetProperty(ref _isFooterOptionVisible, value);
        }

        public bool IsPreviewSelection
        {
            get => _isPreviewSelection;
            set => SetProperty(ref _isPreviewSelection, value);
        }

        public bool IsAllOptionsInputs
        {
            get => _IsAllOptionsInputs;
            set => SetProperty(ref _IsAllOptionsInputs, value);
        }

        public string TitleName
        {
            get => _titleName;
            set => SetProperty(ref _titleName, value);
        }

        /// <summary>
        /// Assigning a different value runs OnSelectedStepChanged, which updates StepNumber, the
        /// footer and the shown options.
        /// </summary>
        public StepItemViewModel SelectedStep
        {
            get => _SelectedStep;
            set => SetProperty(ref _SelectedStep, value, nameof(SelectedStep), () =>
            {
                OnSelectedStepChanged(SelectedStep);
            });
        }

        /// <summary>
        /// 1-based Index of the selected step, while the Steps.IndexOf(SelectedStep) values used
        /// elsewhere are zero-based, so Steps[StepNumber] is the step after the selected one.
        /// </summary>
        public int StepNumber
        {
            get => _StepNumber;
            set => SetProperty(ref _StepNumber, value);
        }

        /// <summary>
        /// Replaced by the first implied option's ExternalID when the first step's response carries
        /// implies; GetSearchOptions compares fetched options against it.
        /// </summary>
        private string _selectedImplyCaseOptionDefID = "65";

        /// <summary>
        /// Wires the commands and starts in the busy state; the loading paths leave that state in
        /// their own finally or catch blocks.
        /// </summary>
        protected BaseGuidedSearchViewModel()
        {
            ItemTappedCommand = new AsyncCommand<OptionItemViewModel>($"{nameof(ItemTappedCommand)}", OnItemTappedCommand);
            BackStepCommand = new DelegateCommand($"{nameof(BackCommand)}", OnBackStepCommand);
            StartOverCommand = new DelegateCommand($"{nameof(StartOverCommand)}", OnStartOverCommand);
            ShowSearchResultsCommand = new AsyncCommand($"{nameof(ShowSearchResultsCommand)}", OnShowSearchResultsCommand);
            ShowInfoViewCommand = new DelegateCommand<OptionItemViewModel>($"{nameof(ShowInfoViewCommand)}", OnInfoViewCommand);

            HeaderOptions = new List<GuidedSearchItemViewModel>();

            GoToBusyState();
        }

        private Task OnShowSearchResultsCommand()
        {
            DependencyService.Instance.Get<IKeyboardService>().HideKeyboard();

            // Count of steps up to and including the selected one.
            int selected = Steps.IndexOf(SelectedStep) + 1;

            // Header entries with an empty display name, such as the synthetic implied entries,
            // which are not matched to a step.
            int c = HeaderOptions.Count(x => string.IsNullOrEmpty(x.OptionDisplayName));

            // Example: five header entries, second step selected (selected = 2) and one unnamed
            // entry give remove = 2, so indices 2 and 3 are dropped from the copy and indices 0, 1
            // and 4 remain.
            int remove = HeaderOptions.Count - selected - c;
            List<GuidedSearchItemViewModel> options = new List<GuidedSearchItemViewModel>(HeaderOptions);
            options.RemoveRange(selected, remove);
            // Inputs are tagged with zero-based step indexes, so passing selected keeps inputs
            // from the current step and earlier ones and drops those from later steps.
            ClearFutureInputs(selected);

            return _navigationService.Navigate("csSearchResultView", new SearchNavigationArgs() { ExternalIds = GetExternalIdsFromHeaderOptions(options), Inputs = _inputs, DirectSearchText = string.Empty }, animated: true);
        }

        /// <summary>
        /// Broadcasts the start-over command on the bus before leaving the page through
        /// BackCommand.
        /// </summary>
        private void OnStartOverCommand()
        {
            _commandsBus.RaiseCommand(enCustomCommand.SearchStartOver);

            BackCommand.Execute();
        }

        /// <summary>
        /// Shows the option's info text in a popup; Translate returning the key unchanged is
        /// treated as "no text", and then nothing is shown.
        /// </summary>
        private void OnInfoViewCommand(OptionItemViewModel data)
        {
            var translatedInfo = _translateExtensionService.Translate(data.Model.InfoKey, false);

            if (string.Equals(translatedInfo, data.Model.InfoKey))
            {
                return;
            }

            var dialog = new MessagePopupInfo
            {
                Title = $"project_page.info.title".Translate(),
                Message = translatedInfo,
                OkText = "csOK".Translate()
            };

            _commandsBus.RaiseCommand(enCommand.ShowPopupCommand, dialog);
        }

        /// <summary>
        /// Moves the stepper back one step, or leaves the page when the selected step is the first
        /// or second one, or when no step is selected (IndexOf gives -1).
        /// </summary>
        private void OnBackStepCommand(object obj)
        {
            if (SelectedStep != null)
            {
                SelectedStep.IsSelected = false;
            }

            int index = Steps.IndexOf(SelectedStep);

            if (index <= 1)
            {
                BackCommand.Execute(obj);
                return;
            }

            // Example: selected step at index 3 moves to Steps[2], which runs
            // OnSelectedStepChanged through the SelectedStep setter.
            index -= 1;

            // Guard
            if (Steps.Any())
            {
                SelectedStep = Steps[index];
            }
        }
        
        /// <summary>
        /// Collects the ExternalId of every selected option across the given headers in header
        /// order, skipping null headers.
        /// </summary>
        private List<string> GetExternalIdsFromHeaderOptions(List<GuidedSearchItemViewModel> headerOptions)
        {
            List<OptionItemViewModel> list = new List<OptionItemViewModel>();

            foreach (var header in headerOptions.Where(x => x != null))
            {
                foreach (var option in header.Options.Where(x => x.IsSelected))
                {
                    list.Add(option);
                }
            }

            return list.Select(x => x.Model.ExternalId).ToList();
        }

        /// <summary>
        /// Attached only to steps whose options are all inputs; recomputes whether the user may
        /// move on whenever an item reports IsCanMoveNext.
        /// </summary>
        private void GuidedSearchItemViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsCanMoveNext))
            {
                var inputs = _items.OfType<OptionItemInputViewModel>();

                // Reads as A || (B && C): moving on is allowed when every input is empty, or when
                // every input is valid and none is empty; one filled field and one empty field
                // blocks it.
                IsCanMoveNext = inputs.All(x => string.IsNullOrEmpty(x.InputValue))
                                || inputs.All(x => x.IsCanMoveNext)
                                && inputs.All(x => !string.IsNullOrEmpty(x.InputValue));
            }
        }

        /// <summary>
        /// Marks every step after the selected one as not visited and then removes all steps whose
        /// IsWasVisited is false from the stepper.
        /// </summary>
        private void ClearFutureSteps()
        {
            for (int i = StepNumber + 1; i <= Steps.Count; i++)
            {
                var step = Steps.FirstOrDefault(x => x.Index == i);
                if (step != null)
                {
                    step.IsWasVisited = false;
                }
            }

            var visitedSteps = Steps.Where(x => !x.IsWasVisited);

            // The query is lazy and ElementAt re-runs it; removing from the highest position down
            // keeps the positions of the not-yet-removed matches stable.
            for (var i = visitedSteps.Count() - 1; i >= 0; i--)
            {
                Steps.Remove(visitedSteps.ElementAt(i));
            }
        }

        /// <summary>
        /// Drops header entries past the selected step and the inputs from those steps; data is not
        /// read.
        /// </summary>
        private void ClearFutureOptions(OptionItemViewModel data)
        {
            var toRemove = HeaderOptions.Count - StepNumber;

            // When the last header has no selected option it is the header still waiting for an
            // answer, so it is kept. Example: five entries, StepNumber 2: indices 2 to 4 are
            // removed, or only 2 and 3 when the last one has nothing selected.
            if (HeaderOptions.Last().Options.All(x => !x.IsSelected))
            {
                toRemove--;
            }

            HeaderOptions.RemoveRange(StepNumber, toRemove);

            ClearFutureInputs(StepNumber);
        }

        /// <summary>
        /// Removes inputs whose StepNumber is at or past the given index; ToList copies the matches
        /// so _inputs can be modified while looping.
        /// </summary>
        private void ClearFutureInputs(int stepNumber)
        {
            foreach (var item in _inputs.Where(x => x.StepNumber >= stepNumber).ToList())
            {
                _inputs.Remove(item);
            }
        }

        /// <summary>
        /// Fetches the children of the chosen option and either appends them as a new step or, when
        /// there are none, opens search results with everything selected so far. Server errors pop
        /// the page; other errors also raise ShowServerError first, and the busy state is cleared
        /// in every case, early return included.
        /// </summary>
        private async Task GetSearchOptions(string externalId)
        {
            GoToBusyState();

            IsAllOptionsInputs = false;

            try
            {
                var result = await _searchService?.GetGuidedSearchChildOptions(externalId);

                if (result?.Model == null)
                {
                    return;
                }

                var response = result.Model;
                // When the first group of the response contains the option whose ID is in
                // _selectedImplyCaseOptionDefID, that option's children are fetched and shown
                // instead of the original response.
                var selectedClassOption = response.FirstOrDefault()?.Options.FirstOrDefault(x => x.ExternalID == _selectedImplyCaseOptionDefID);

                if (selectedClassOption != null)
                {
                    var rs = await _searchService?.GetGuidedSearchChildOptions(_selectedImplyCaseOptionDefID);

                    response = rs.Model;
                }

                await Task.Delay(TimeSpan.FromSeconds(0.5));

                if (response.Any())
                {
                    // Must be set before AddStepToStepper below, which changes SelectedStep and
                    // runs OnSelectedStepChanged.
                    _isNext = true;

                    var first = response.First();

                    // Only on the first step: the first implied option is stored, and a header
                    // with a single selected option carrying its ID is added, so
                    // GetExternalIdsFromHeaderOptions includes it in the search.
                    if (first.Implies != null && first.Implies.Any() && SelectedStep.Index == 1)
                    {
                        _selectedImplyCaseOptionDefID = first.Implies.FirstOrDefault()?.ExternalID;

                        var headerOption = new GuidedSearchItemViewModel(new CommonSearchOption(new GuidedSearchStepData
                        {
                            Options = new List<GuidedSearchOption>
                        {
                            new GuidedSearchOption
                            {
                                ExternalID = _selectedImplyCaseOptionDefID
                            }
                        }
                        }))
                        {
                            Options = new ObservableCollection<OptionItemViewModel>
                            {
                                new OptionItemViewModel(new CommonSearchOption(new GuidedSearchStepData())) { IsSelected = true},
                            }
                        };

                        headerOption.Options.FirstOrDefault(x => x.IsSelected).Model.ExternalId = _selectedImplyCaseOptionDefID;

                        HeaderOptions.Add(headerOption);
                    }

                    var guidedSearchItemViewModel = new GuidedSearchItemViewModel(new CommonSearchOption(first));

                    // Only steps made up entirely of inputs listen for IsCanMoveNext changes.
                    if (first.Options.All(x => x.Action == enGuidedSearchOptionAction.Input))
                    {
                        guidedSearchItemViewModel.PropertyChanged += GuidedSearchItemViewModelPropertyChanged;
                    }

                    ClearItems();

                    guidedSearchItemViewModel.Options.ForEach(x => _items.Add(x));
                    FillDisplayItems();

                    // Ids grow by one over the last header, which is never empty here because the
                    // root header is added first.
                    guidedSearchItemViewModel.Id = HeaderOptions.Last().Id + 1;

                    guidedSearchItemViewModel.OptionDisplayName = guidedSearchItemViewModel.Options.First().Model.UIName;
                    HeaderOptions.Add(guidedSearchItemViewModel);
                    AddStepToStepper(guidedSearchItemViewModel, true);
                    // Stored after the step becomes selected, so revisiting the step can restore
                    // these same option objects with their selection state.
                    SelectedStep.StepData = _items.ToList();
                    HeaderOptionName = guidedSearchItemViewModel.UIName;
                    TitleName = Steps[Steps.Count - 1].DisplayName;
                }
                else
                {
                    // No more children: the search runs with the selected options of every header
                    // and all collected inputs.
                    var args = new SearchNavigationArgs() { ExternalIds = GetExternalIdsFromHeaderOptions(HeaderOptions), Inputs = _inputs, DirectSearchText = string.Empty };
                    await _navigationService.Navigate("csSearchResultView", args, animated: true);
                }
            }
            catch (ServerException ex)
            {
                LogService.Log(ex);
                await _navigationService.PopAsync(1);
            }
            catch (Exception e)
            {
                LogService.Log(e);
                _commandsBus.RaiseCommand(enCommand.ShowServerError, e.Message);
                await _navigationService.PopAsync(1);
            }
            finally
            {
                IsBusy = false;
                GoOutFromBusyState();
            }
        }

        /// <summary>
        /// Picks out the pipe diameter option by its Input action and exact UIName; that option
        /// opens a numeric dialog instead of inline fields.
        /// </summary>
        private bool IsCustomInput(CommonSearchOption option)
        {
            return option.Action == enGuidedSearchOptionAction.Input && option.UIName == "Input: [Pipe Diameter]";
        }

        /// <summary>
        /// Records the answer for the current step and decides what follows. If the step already
        /// had a different answer, later steps, headers and inputs are discarded and new children
        /// are fetched. Otherwise the answer is stored; if an option of a non-last step is already
        /// selected it just moves forward, else it selects the tapped option and fetches children.
        /// </summary>
        private Task FillSelectedStep(OptionItemViewModel data, int stepNumber, string optionDisplayName)
        {            
            // A null display name means the step is answered for the first time, which goes to the
            // else branch.
            if (SelectedStep.OptionDisplayName != null && optionDisplayName != SelectedStep.OptionDisplayName)
            {
                foreach (var item in _items)
                {
                    item.IsSelected = false;
                }

                data.IsSelected = true;

                ClearFutureSteps();

                ClearFutureOptions(data);

                SelectedStep.OptionDisplayName = optionDisplayName;
                SelectedStep.OptionDisplayNameTranslationKey = data.Model.TranslationKey;
                SelectedStep.StepData = _items.ToList();
                // After ClearFutureOptions, the last header is the one for this step, so it gets
                // the updated option list.
                HeaderOptions.Last().Options = new ObservableCollection<OptionItemViewModel>(_items);

                return GetSearchOptions(data.Model.ExternalId);
            }
            else
            {
                SelectedStep.OptionDisplayName = optionDisplayName;
                SelectedStep.OptionDisplayNameTranslationKey = data.Model.TranslationKey;
                SelectedStep.StepData = _items.ToList();

                HeaderOptions[stepNumber].OptionName = data.Model.UIName;
                HeaderOptions[stepNumber].OptionDisplayName = optionDisplayName;

                foreach (var item in _items)
                {
                    // StepNumber equal to Steps.Count means the selected step is the last one; any
                    // earlier step with a selection jumps to Steps[StepNumber], the next step,
                    // without refetching.
                    if (item.IsSelected && StepNumber != Steps.Count)
                    {
                        SelectedStep.IsSelected = false;
                        SelectedStep = Steps[StepNumber];

                        return Task.CompletedTask;
                    }

                    // Keeps a single selection per step by clearing any other selected option.
                    if (item.IsSelected && item.Model.ExternalId != data.Model.ExternalId)
                    {
                        item.IsSelected = false;
                    }
                }

                data.IsSelected = true;

                return GetSearchOptions(data.Model.ExternalId);
            }
        }

        /// <summary>
        /// Runs on every SelectedStep change: marks the step selected, shows the footer from step 2
        /// on and, for steps the user returns to, reloads their stored options into the display
        /// collections.
        /// </summary>
        private void OnSelectedStepChanged(StepItemViewModel obj)
        {
            DependencyService.Instance.Get<IKeyboardService>().HideKeyboard();

            obj.IsSelected = true;
            StepNumber = obj.Index;

            IsFooterOptionVisible = StepNumber >= 2;

            if (!_isNext)
            {
                // StepData is null for a step whose options were not stored yet, and then only the
                // header name is updated.
                if (SelectedStep.StepData is IList<OptionItemViewModel> list)
                {
                    ClearItems();
                    list.ForEach(x => _items.Add(x));
                    FillDisplayItems();

                    // Handle custom pipe diameter input
                    var customInputViewModel = _items.FirstOrDefault(x => IsCustomInput(x.Model));
                    // The custom diameter tile shows the last entered value with "mm" and a filled
                    // icon once an input exists, otherwise the default custom-value text and icon.
                    if (customInputViewModel != null)
                    {
                        customInputViewModel.Title = _inputs.Any()
                            ? $"{_translateExtensionService.Translate("admin_console.feature_flag_page.value")} ({_inputs.LastOrDefault().Value}mm)"
                            : _translateExtensionService.Translate("fs_cs.custom_value");
                        customInputViewModel.Image = _inputs.Any()
                            ? Icons.csFILLED_CUSTOM_VALUE_RESOURCE_IMAGE
                            : Icons.csCUSTOM_VALUE_RESOURCE_IMAGE;
                    }
                }
                else
                {
                    if (IsFooterOptionVisible)
                    {
                        // StepNumber is 1-based, so StepNumber - 2 is the zero-based position of
                        // the previous step, whose answer becomes the header.
                        HeaderOptionName = this.Steps[this.StepNumber - 2].OptionDisplayName;
                    }
                }
            }

            _isNext = false;

            // Gives every stepper entry the 1-based position of the selected step.
            Steps.ForEach(x => x.SelectedIndex = Steps.IndexOf(SelectedStep) + 1);
            View?.ScrollToSelectedElecement();
        }

        /// <summary>
        /// Appends a step with a 1-based Index, deselects the old step and selects the new one,
        /// which runs OnSelectedStepChanged.
        /// </summary>
        private void AddStepToStepper(GuidedSearchItemViewModel model, bool isFromTheFirstOption = false)
        {
            var step = new StepItemViewModel(model, isFromTheFirstOption) { Index = Steps.Count + 1 };

            Steps.Add(step);

            if (SelectedStep != null)
            {
                SelectedStep.IsSelected = false;
            }

            SelectedStep = step;
        }

        /// <summary>
        /// Spreads _items into either the input list or the grid; both collections only get
        /// additions here, so ClearItems must run first.
        /// </summary>
        private void FillDisplayItems()
        {
            IsAllOptionsInputs = _items.All(x => x.Model.Action == enGuidedSearchOptionAction.Input);

            if (IsAllOptionsInputs)
            {
                _items.ForEach(x => InputItems.Add(x));

                var last = InputItems.FirstOrDefault();

                // The trailing proceed item is built from the first item's model and parent and is
                // bound to ItemTappedCommand.
                InputItems.Add(new OptionItemProceedInputViewModel(last.Model, ItemTappedCommand, last.ParentModel));
            }
            else
            {
                // Two columns on phones and on iOS displays narrower than 800, three otherwise.
                var columnNumber = _essentialsService.DeviceIdiom == enDeviceIdiom.Phone || (_essentialsService.DisplayWidth < 800 && _essentialsService.DeviceRuntimePlatform == enPlatform.iOS)
                    ? 2
                    : 3;

                // Row count rounds up. Example: 7 items in 3 columns gives 2 full rows plus 1, so
                // 3 rows holding 3, 3 and 1 items.
                var lineNumber = _items.Count / columnNumber;
                if (_items.Count % columnNumber != 0)
                {
                    lineNumber++;
                }

                int mark = 0;
                for (int i = 0; i < lineNumber; i++)
                {
                    GridItems.Add(new OptionItemsViewModel());
                    _items.Skip(mark).Take(columnNumber).ForEach(x => GridItems[i].Items.Add(x));
                    mark += columnNumber;
                }
            }
        }

        /// <summary>
        /// Empties the backing list and both display collections together so they never mix options
        /// from two steps.
        /// </summary>
        private void ClearItems()
        {
            _items.Clear();
            InputItems.Clear();
            GridItems.Clear();
        }

        /// <summary>
        /// Builds the first step from a root option set: the step is added first so SelectedStep
        /// points at it before StepData is stored, then the options are shown ordered by Seq and
        /// the header is registered.
        /// </summary>
        private async Task FillRootOptionsUIData(GuidedSearchItemViewModel obj)
        {
            AddStepToStepper(obj);

            ClearItems();

            obj.Options.OrderBy(x => x.Model.Seq).ForEach(x => _items.Add(x));

            FillDisplayItems();

            await Task.Delay(TimeSpan.FromSeconds(0.5));

            SelectedStep.StepData = _items.ToList();
            TitleName = obj.UIName;
            HeaderOptions.Add(obj);
            HeaderOptionName = obj.UIName;
        }

        /// <summary>
        /// Re-evaluates the footer when the page reappears, since StepNumber may have changed while
        /// away.
        /// </summary>
        protected override Task OnAppearingProtected()
        {
            IsFooterOptionVisible = StepNumber >= 2;

            return base.OnAppearingProtected();
        }

        /// <summary>
        /// When arguments are given, builds the root step from RootOptions and then replays a tap
        /// on the passed option, so the page opens with that choice already made; failures are
        /// logged and the busy state is cleared.
        /// </summary>
        protected override async Task OnNavigatedProtectedWithModel(GuidedSearchNavigationArgs p)
        {
            try
            {
                await base.OnNavigatedProtectedWithModel(p);

                if (p != null)
                {
                    GoToBusyState();

                    await FillRootOptionsUIData(p.RootOptions);

                    await OnItemTappedCommand(p.Model);

                    GoOutFromBusyState();
                }
            }
            catch (Exception ex)
            {
                GoOutFromBusyState();
                LogService.Log(ex);
            }
        }

        /// <summary>
        /// Handles a tap on an option or on the proceed item, inside an operation unit that is
        /// always finished. stepNumber is the zero-based position of the selected step and is
        /// stored with any inputs.
        /// </summary>
        protected virtual async Task OnItemTappedCommand(OptionItemViewModel data)
        {
            try
            {
                await StartOperationUnit();
                int stepNumber = Steps.IndexOf(SelectedStep);
                string csMillimetersString = _translateExtensionService.Translate("millimeter");

                // The dialog's OkAction runs later, when the user confirms, after this method has
                // already finished its operation unit.
                if (IsCustomInput(data.Model))
                {
                    var existing = _inputs.FirstOrDefault(x => x.Id == data.Model.Inputs.First().ExternalId);
                    var dialog = new InputDialogPopupInfo
                    {
                        Title = _translateExtensionService.Translate("fs_cs.custom_value"),
                        IsNumericMode = true,
                        OkText = _translateExtensionService.Translate("user_lookup_modal.select"),
                        CancelText = _translateExtensionService.Translate("dashboard.projects-navigation.modals.cancel"),
                        InputValue = existing == null ? string.Empty : existing.Value.ToString(),
                        OkAction = x =>
                        {
                            string pipeDiameter = x as string;

                            try
                            {
                                // Inputs are keyed by the ExternalId of the option's first input,
                                // so re-entering a value updates the existing entry instead of
                                // adding one.
                                var inputs = _inputs.FirstOrDefault(p => p.Id == data.Model.Inputs.First().ExternalId);
                                if (inputs == null)
                                {
                                    _inputs.Add(new InputOption()
                                    {
                                        Id = data.Model.Inputs.First().ExternalId,
                                        Value = int.Parse(pipeDiameter),
                                        StepNumber = stepNumber
                                    });
                                }
                                else
                                {
                                    inputs.Value = int.Parse(pipeDiameter);
                                }
                            }
                            catch (Exception err)
                            {
                                // Text that int.Parse rejects is logged, and the step is left
                                // unchanged.
                                LogService.Log(err);
                                return Task.CompletedTask;
                            }

                            // Example: entering 150 gives the step name "150" followed by the
                            // translated millimeter text.
                            return FillSelectedStep(data, stepNumber, $"{pipeDiameter} {csMillimetersString}");
                        }
                    };
                    var popup = DependencyService.Instance.Get<IShowInputValueUserDialog>(enDependencyFetchTarget.NewInstance, dialog);
                    _commandsBus.RaiseCommand(enCommand.ShowUserDialog, popup);
                }
                else
                {
                    // guard
                    if (SelectedStep.StepData is IList<OptionItemViewModel> list && list.Any(x => IsCustomInput(x.Model)))
                    {
                        // Choosing a regular option on a step that offers the custom diameter
                        // discards any diameter entered earlier.
                        _inputs.Clear();
                    }

                    // Tapping the already selected option of a step that is not the last only
                    // moves to the next step.
                    if (data.IsSelected && stepNumber + 1 != Steps.Count)
                    {
                        SelectedStep.IsSelected = false;
                        SelectedStep = Steps[stepNumber + 1];
                        return;
                    }

                    var stepName = _translateExtensionService.Translate(data.Model.TranslationKey);
                    // Input steps rebuild _inputs from valid fields; when all of them have values
                    // the step name lists them, e.g. 100 and 200 become "100x200" plus the
                    // millimeter text.
                    if (data.Model.Action == enGuidedSearchOptionAction.Input)
                    {
                        _inputs.Clear();
                        var inputVMs = _items.OfType<OptionItemInputViewModel>().Where(x => x.IsCanMoveNext);
                        if (inputVMs.All(x => !string.IsNullOrEmpty(x.InputValue)))
                        {
                            _inputs = inputVMs.Select(x => new InputOption()
                            {
                                Id = x.Model.Inputs.First().ExternalId,
                                Value = Convert.ToInt32(x.InputValue),
                                StepNumber = stepNumber
                            }).ToList();

                            stepName = $"{string.Join("x", _inputs.Select(x => x.Value))} {csMillimetersString}";
                        }
                    }

                    await FillSelectedStep(data, stepNumber, stepName);
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
            }
            finally
            {
                FinishOperationUnit();
            }
        }

        /// <summary>
        /// Loads the root option set, taking the first group whose UIName is "Penetration Type" or
        /// "Application Type"; if none exists, First throws, and the general catch shows the error
        /// and pops the page.
        /// </summary>
        protected async Task FillRootOptions()
        {
            GoToBusyState();

            IsAllOptionsInputs = false;

            try
            {
                await this.StartOperationUnit();

                var rootOptions = (await this._searchService.GetGuidedSearchRootOptions()).Model.First(x => x.UIName == "Penetration Type" || x.UIName == "Application Type");

                this._rootGuidedSearchViewModel = new GuidedSearchItemViewModel(new CommonSearchOption(rootOptions));

                await FillRootOptionsUIData(this._rootGuidedSearchViewModel);
            }
            catch (ServerException ex)
            {
                LogService.Log(ex);
                await _navigationService.PopAsync(1);
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
                _commandsBus.RaiseCommand(enCommand.ShowServerError, ex.Message);
                await _navigationService.PopAsync(1);
            }
            finally
            {
                IsBusy = false;
                GoOutFromBusyState();
                this.FinishOperationUnit();
            }
        }

        /// <summary>
        /// Clears headers, inputs, steps and displayed options before reloading, so the new root
        /// step gets Index 1 and no earlier selections reach the search.
        /// </summary>
        protected Task ResetGuidedSearchRootOptions()
        {
            HeaderOptionName = string.Empty;
            HeaderOptions.Clear();
            _inputs.Clear();

            Steps.Clear();
            ClearItems();

            IsPreviewSelection = false;

            return FillRootOptions();
        }
    }
}
