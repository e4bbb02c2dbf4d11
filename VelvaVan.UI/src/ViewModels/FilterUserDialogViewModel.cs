/*
 * Backs a modal filter dialog with two lists of toggleable items, one for types and one for
 * statuses, and hands back the chosen ids when it closes. On navigation, InitData builds three
 * fixed type items and only those status items whose status is in the model's InputFilters.Item3,
 * and then the ids in Item1 and Item2 are preselected. Every selection change recomputes whether
 * the cancel button, labelled Reset, is enabled. This happens through the commands or through each
 * item's PropertyChanged event. OnOkCommand packs the selected type ids and status ids into a
 * tuple in SelectedValue before the base OK handling runs.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.UserDialogs;
using VelvaVan.UI.ViewModels.Base;
using Pelvilix.Data.Extensions;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace VelvaVan.UI.ViewModels
{
    public class FilterUserDialogViewModel : BaseModalPageViewModel<FilterPopupInfo>
    {
        public FilterUserDialogViewModel()
        {
            SelectPSTypeCommand = new DelegateCommand(nameof(SelectPSTypeCommand), OnSelectPSTypeCommand);
            SelectPSStatusCommand = new DelegateCommand(nameof(SelectPSStatusCommand), OnSelectPSStatusCommand);
        }

        /// <summary>
        /// Set once at the end of InitData, and true only when Item3 let at least one status item
        /// be added.
        /// </summary>
        private bool _IsAnyStatusesAvailable;
        public bool IsAnyStatusesAvailable
        {
            get { return _IsAnyStatusesAvailable; }
            set { SetProperty(ref _IsAnyStatusesAvailable, value); }
        }
        /// <summary>
        /// Translated status label with every ':' character removed, so a translation such as "X:"
        /// becomes "X".
        /// </summary>
        public string StatusTranslation => _translateExtensionService.Translate("project_page.solutions.status", true, false).Replace(':'.ToString(), string.Empty);
        public ObservableCollection<FilterItemViewModel> PSStatusFilterItems { get; set; } = new ObservableCollection<FilterItemViewModel>();
        public ObservableCollection<FilterItemViewModel> PSTypeFilterItems { get; set; } = new ObservableCollection<FilterItemViewModel>();

        public ICommand SelectPSTypeCommand { get; }
        public ICommand SelectPSStatusCommand { get; }
        public ICommand SelectServiceCommand { get; }
        public ICommand SelectStatusCommand { get; }

        /// <summary>
        /// Toggles the tapped item. The command parameter must be a FilterItemViewModel, otherwise
        /// the cast yields null and the assignment throws.
        /// </summary>
        private void OnSelectPSTypeCommand(object p)
        {
            (p as FilterItemViewModel).IsSelected = !(p as FilterItemViewModel).IsSelected;
            CalculateIsResetEnabled();
        }

        /// <summary>
        /// Same toggle as the type command, applied to a status item.
        /// </summary>
        private void OnSelectPSStatusCommand(object p)
        {
            (p as FilterItemViewModel).IsSelected = !(p as FilterItemViewModel).IsSelected;
            CalculateIsResetEnabled();
        }

        protected override Task OnOkCommand()
        {
            // Ids are the FilterItem.Id values given in InitData, not the Status property, and
            // they keep collection order. With the Id 2 and Id 3 type items selected,
            // selectedTypes is [2, 3].
            var selectedTypes = new List<int>();
            PSTypeFilterItems.Where(x => x.IsSelected).ForEach(x => selectedTypes.Add(x.FilterItem.Id));

            var selectedStatuses = new List<int>();
            PSStatusFilterItems.Where(x => x.IsSelected).ForEach(x => selectedStatuses.Add(x.FilterItem.Id));
            // Item1 carries type ids and Item2 status ids, the same layout InputFilters uses for
            // preselection. An empty list means nothing of that kind is selected.
            SelectedValue = Tuple.Create(selectedTypes, selectedStatuses);

            return base.OnOkCommand();
        }
        /// <summary>
        /// Must run before preselection, because the id lookups in OnNavigatedProtectedWithModel
        /// search the collections filled here. It also hides the OK button and relabels the cancel
        /// button as Reset.
        /// </summary>
        private void InitData()
        {
            Title = _translateExtensionService.Translate("fs_s.additional-filters.filter");
            IsVisibleOkButton = false;
            CancelButtonText = _translateExtensionService.Translate("Reset");

            // Type items are added unconditionally, in this order, with fixed ids that callers
            // pass in InputFilters.Item1 and receive back in SelectedValue.Item1.
            PSTypeFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 2, Translation = _translateExtensionService.Translate("services.tickets.ej"), ImageSource = Icons.csENGINEERING_JUDGEMENT_ICON } });
            PSTypeFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 1, Translation = _translateExtensionService.Translate("services.tickets.questions"), ImageSource = Icons.csQUESTION_ICON } });
            PSTypeFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 3, Translation = _translateExtensionService.Translate("services.tickets.ej_revision"), ImageSource = Icons.csREVISE_ENGINEERING_JUDGEMENT_ICON } });

            // Subscribing means IsSelected changes made outside the commands, such as preselection
            // or clearing, also refresh the Reset button state.
            PSTypeFilterItems.ForEach(x => x.PropertyChanged += Item_PropertyChanged);

            // Each status item is added only when its enum value, cast to int, is in Item3. The
            // displayed order follows these checks, not the order of Item3.
            if (Model.InputFilters.Item3.Contains((int)enProfessionalServiceStatus.Draft))
            {
                PSStatusFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 2, Translation = _translateExtensionService.Translate("project_page.tickets.state.ej.Draft"), Status = enProfessionalServiceStatus.Draft } });
            }

            if (Model.InputFilters.Item3.Contains((int)enProfessionalServiceStatus.InProgress))
            {
                PSStatusFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 6, Translation = _translateExtensionService.Translate("project_page.tickets.state.ej.In Progress"), Status = enProfessionalServiceStatus.InProgress } });
            }
            if (Model.InputFilters.Item3.Contains((int)enProfessionalServiceStatus.Complete))
            {
                PSStatusFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 7, Translation = _translateExtensionService.Translate("project_page.tickets.state.ej.Complete"), Status = enProfessionalServiceStatus.Complete } });
            }

            if (Model.InputFilters.Item3.Contains((int)enProfessionalServiceStatus.InfoNeeded))
            {
                PSStatusFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 8, Translation = _translateExtensionService.Translate("project_page.tickets.state.ej.Info Needed"), Status = enProfessionalServiceStatus.InfoNeeded } });
            }

            if (Model.InputFilters.Item3.Contains((int)enProfessionalServiceStatus.Cancelled))
            {
                PSStatusFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 3, Translation = _translateExtensionService.Translate("project_page.tickets.state.ej.Cancelled"), Status = enProfessionalServiceStatus.Cancelled } });
            }

            if (Model.InputFilters.Item3.Contains((int)enProfessionalServiceStatus.Initial))
            {
                PSStatusFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 1, Translation = _translateExtensionService.Translate("project_page.tickets.state.ej.Initial"), Status = enProfessionalServiceStatus.Initial } });
            }

            if (Model.InputFilters.Item3.Contains((int)enProfessionalServiceStatus.InitialRequest))
            {
                PSStatusFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 9, Translation = _translateExtensionService.Translate("project_page.tickets.state.ej.Initial Request"), Status = enProfessionalServiceStatus.InitialRequest } });
            }

            if (Model.InputFilters.Item3.Contains((int)enProfessionalServiceStatus.Received))
            {
                PSStatusFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 4, Translation = _translateExtensionService.Translate("project_page.tickets.state.ej.Received"), Status = enProfessionalServiceStatus.Received } });
            }
            if (Model.InputFilters.Item3.Contains((int)enProfessionalServiceStatus.Archived))
            {
                PSStatusFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 5, Translation = _translateExtensionService.Translate("project_page.tickets.state.ej.Archived"), Status = enProfessionalServiceStatus.Archived } });
            }

            if (Model.InputFilters.Item3.Contains((int)enProfessionalServiceStatus.ExternalError))
            {
                PSStatusFilterItems.Add(new FilterItemViewModel { FilterItem = new DialogFilterItem { Id = 11, Translation = _translateExtensionService.Translate("ej.state.External Error"), Status = enProfessionalServiceStatus.ExternalError } });
            }

            // Status items get the same subscription as the type items, once all conditional
            // additions are done.
            PSStatusFilterItems.ForEach(x => x.PropertyChanged += Item_PropertyChanged);
            IsAnyStatusesAvailable = PSStatusFilterItems.Any();
        }

        /// <summary>
        /// Only IsSelected changes matter here; other property notifications from the items are
        /// ignored.
        /// </summary>
        private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FilterItemViewModel.IsSelected))
            {
                CalculateIsResetEnabled();
            }
        }

        /// <summary>
        /// Reset is enabled while at least one item in either list is selected and turns off once
        /// both lists are fully cleared. An exception is logged and leaves the flag unchanged.
        /// </summary>
        private void CalculateIsResetEnabled()
        {
            try
            {
                IsEnableCancelButton = PSTypeFilterItems.Any(x => x.IsSelected)
                            || PSStatusFilterItems.Any(x => x.IsSelected);
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
        }

        protected override Task OnNavigatedProtectedWithModel(FilterPopupInfo p)
        {
            try
            {
                // The collections must be filled first so the ids below have items to match.
                InitData();

                if (Model.InputFilters != null)
                {
                    // First throws when an id has no matching item. The catch below then logs it,
                    // and the remaining preselection and the CancelAction assignment are skipped.
                    Model.InputFilters.Item1.ForEach(x => PSTypeFilterItems.First(y => y.FilterItem.Id == x)
                                                                           .IsSelected = true);

                    Model.InputFilters.Item2.ForEach(x => PSStatusFilterItems.First(y => y.FilterItem.Id == x)
                                                                             .IsSelected = true);
                }
                // Replaces the model's CancelAction with one that selects every item in both lists
                // and completes at once.
                Model.CancelAction = o =>
                {
                    PSStatusFilterItems.ForEach(x => x.IsSelected = true);
                    PSTypeFilterItems.ForEach(x => x.IsSelected = true);
                    return Task.CompletedTask;
                };
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }


            return base.OnNavigatedProtectedWithModel(p);
        }

        /// <summary>
        /// Detaches the item handlers, then closes through the OK path, so closing still reports
        /// the current selection in SelectedValue.
        /// </summary>
        protected override Task OnCloseCommand()
        {
            PSTypeFilterItems.ForEach(x => x.PropertyChanged -= Item_PropertyChanged);
            PSStatusFilterItems.ForEach(x => x.PropertyChanged -= Item_PropertyChanged);
            return OnOkCommand();
        }

        /// <summary>
        /// Reset clears every selection and disables itself, returning a completed task without
        /// calling the base cancel handling.
        /// </summary>
        protected override Task OnCancelCommand()
        {
            PSStatusFilterItems.ForEach(x => x.IsSelected = false);
            PSTypeFilterItems.ForEach(x => x.IsSelected = false);
            IsEnableCancelButton = false;
            return Task.CompletedTask;
        }
    }
}
