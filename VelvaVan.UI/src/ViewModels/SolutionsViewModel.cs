/*
 * Lists typical solutions for the solution service's current filter and opens a details modal for
 * a tapped one. On navigation, LoadSolutions starts without being awaited. It fetches all typicals
 * and hands them to the service's FilterTypicalsAction, with OnFilterTypicals as the callback.
 * That callback turns the selected indices into matching typicals, replaces FilteredTypicals, sets
 * the description line and regroups the items into rows of two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using IDependencyService = Pelvilix.Services.Contracts.IDependencyService;

namespace VelvaVan.UI.ViewModels
{
    public class SolutionsViewModel : BaseApplicationViewModel
    {
        private readonly IUserService _userService;
        private readonly ISolutionService _solutionService;
        private string _CustomDescription;

        public string CustomDescription
        {
            get => _CustomDescription;
            set => SetProperty(ref _CustomDescription, value);
        }

        public SolutionsViewModel()
        {
            EraseTypicalsFilterCommand = new AsyncCommand(OnEraseTypicalsFilterCommand);
            SolutionTappedCommand = new AsyncCommand<Standard.Models.App.Entities.Typical>(OnSolutionTappedCommand);

            _userService = DependencyService.Get<IUserService>();
            _solutionService = DependencyService.Get<ISolutionService>();
        }

        public IAsyncCommand EraseTypicalsFilterCommand { get; }

        public IAsyncCommand<Standard.Models.App.Entities.Typical> SolutionTappedCommand { get; }

        private Task OnEraseTypicalsFilterCommand()
        {
            FilteredTypicals.Clear();
            FilteredTypicals.AddRange(Typicals);
            GroupProjectsIntoRowsOfTwo();
            // Restores the full Typicals list without the boiler entry that OnFilterTypicals may
            // add, then regroups so the rows match the new list.
            CustomDescription = $"{TranslateExtension.Translate(AppResources.typical_systems)} {_solutionService.TypicalFilter.FilterName.ToLower()}{':'}";
            return Task.CompletedTask;
        }

        private async Task OnSolutionTappedCommand(Standard.Models.App.Entities.Typical solution)
        {
            // The tapped typical is wrapped in a PopupInfo and the details page is named by its
            // assembly-qualified name. SolutionDetailsViewModel reads the typical back as
            // Model.Model.
            var modalInfo = new OpenModalPageModel
            {
                Model = new PopupInfo<Standard.Models.App.Entities.Typical>
                {
                    Model = solution,
                },
                ViewAssemblyQualifiedName = ViewModelConstants.SolutionDetailsPageFullName,
            };

            await _commandsBus.RaiseCommandAync(enCommand.OpenModalPage, modalInfo);
        }

        private async Task LoadSolutions(string searchedText = null)
        {
            try
            {
                var typicals = await _solutionService.GetTypicalsAsync();
                // The service's stored filter indices and the search text are passed along, with
                // OnFilterTypicals as the callback that takes an index list and a search text. Any
                // exception from fetching or filtering is logged, and the list keeps its previous
                // contents.
                await _solutionService.FilterTypicalsAction(typicals, OnFilterTypicals, searchedText, _solutionService.TypicalFilter.FilteredTypicals);
            }
            catch (Exception e)
            {
                LogService.Log(e, string.Empty, nameof(LoadSolutions));
            }
        }

        private void CreateBoilerInfo(List<Standard.Models.App.Entities.Typical> typicals)
        {
            // An extra BoilerTypicalInfo entry is appended only when the filter id equals 1.
            if (_solutionService.TypicalFilter.FilterId == 1)
            {
                var boilerItem = new BoilerTypicalInfo();
                typicals.Add(boilerItem);
            }
        }

        private List<Standard.Models.App.Entities.Typical> FilterTypicalListByCriteria(List<int> items, string searchedText = "")
        {
            List<Standard.Models.App.Entities.Typical> typicalList = new List<Standard.Models.App.Entities.Typical>();

            // A null index list yields an empty result. Each index adds its matches again, so the
            // same typical can be collected several times before Distinct.
            items?.ForEach(item =>
            {
                switch (_solutionService.TypicalFilter.FilterNameEnum)
                {
                    case enStringType.fs_home_energy_attribute_1:
                        // For the four attribute filters, each index picks one entry of a
                        // comma-separated translation list from a new BoilerTypicalInfo. For
                        // example, with "A,B,C" and index 1, the typicals whose matching
                        // translation equals "B" are added. An index past the end throws
                        // ArgumentOutOfRangeException.
                        typicalList.AddRange(Typicals.Where(x => x.RealKitchenTypicalTranslation == new BoilerTypicalInfo().AllTypicalRealKitchenTranslationsStringValue.Split(',').ToList()[item]));
                        break;
                    case enStringType.fs_home_energy_attribute_2:
                        typicalList.AddRange(Typicals.Where(x => x.ProgramTypicalTranslation == new BoilerTypicalInfo().AllTypicalProgramTranslationsStringValue.Split(',').ToList()[item]));
                        break;
                    case enStringType.fs_home_energy_attribute_3:
                        typicalList.AddRange(Typicals.Where(x => x.SolarPackageTranslation == new BoilerTypicalInfo().AllTypicalSolarPackageTranslationsStringValue.Split(',').ToList()[item]));
                        break;
                    case enStringType.fs_home_energy_attribute_4:
                        typicalList.AddRange(Typicals.Where(x => x.FixedTranslation == new BoilerTypicalInfo().AllTypicalFixedTranslationsStringValue.Split(',').ToList()[item]));
                        break;
                    case enStringType.razeni_sok2:
                        // The chassis and collector filters ignore the index and add the same
                        // flagged typicals for each index. Filter names without a case add
                        // nothing.
                        typicalList.AddRange(Typicals.Where(x => x.IsShassis));
                        break;
                    case enStringType.fs_tc_new_code_31:
                        typicalList.AddRange(Typicals.Where(x => x.IsCollector));
                        break;
                }
            });

            // Distinct removes repeats according to the type's equality, so typicals collected for
            // several indices appear once.
            return typicalList.Distinct().ToList();
        }

        private void OnFilterTypicals(List<int> items, string searchedText = "")
        {
            var typicals = FilterTypicalListByCriteria(items, searchedText);

            // For exception-case filters the description is cleared here and the rest is skipped.
            if (_solutionService.TypicalFilter.FilterId.IsEnumTypeOf<ExceptionCasesFilter>())
            {
                FilteredTypicals.Clear();
                FilteredTypicals.AddRange(typicals);
                CustomDescription = string.Empty;
                GroupProjectsIntoRowsOfTwo();
                return;
            }

            FilteredTypicals.Clear();
            FilteredTypicals.AddRange(typicals);
            // The description names the filter in lower case followed by a colon. The boiler entry
            // is added before grouping so that it is included in the grouped rows.
            CustomDescription = $"{TranslateExtension.Translate(AppResources.fs_dealers_and_units_typical_systems_for)} {_solutionService.TypicalFilter.FilterName.ToLower()}{':'}";
            CreateBoilerInfo(FilteredTypicals);
            GroupProjectsIntoRowsOfTwo();
        }

        protected override async Task OnNavigatedProtected(object p)
        {
            await base.OnNavigatedProtected(p);

            // Loading starts as a discarded task, so navigation returns without waiting.
            // LoadSolutions catches and logs its own exceptions.
            _ = LoadSolutions();
        }

        protected override Task RefreshProtectedAsync()
        {
            Title = _translateExtensionService.Translate(AppResources.power_unit);
            return Task.CompletedTask;
        }
    }
}
