/*
 * Runs the secondary-filters modal. On navigation it builds one SecondaryFilterBlockViewModel per
 * incoming filter group, restores the previously selected filters, and only then subscribes to
 * item and block changes. Each later IsSelected or SelectedPickerOption change recomputes whether
 * any group differs from its default, and that result enables the Reset (cancel) button. Reset
 * puts every group back to its default. OK or close collects the chosen AdditionalFilter values
 * into SelectedValue and unsubscribes.
 */
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Core.Models.App.Models;
using VelvaVan.Data.Models.App.UserDialogs;
using VelvaVan.Data.Models.App.Search;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Pelvilix.Data.Extensions;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.ViewModels
{
    public class SecondaryFiltersViewModel : BaseModalPageViewModel<SecondaryFiltersPopupInfo>
    {
        public SecondaryFiltersViewModel()
        {
            // The OK button is hidden, but the selection is still committed on close because
            // OnCloseCommand runs OnOkCommand.
            IsVisibleOkButton = false;
        }
        public ObservableCollection<SecondaryFilterBlockViewModel> FiltersBlocks { get; set; } = new ObservableCollection<SecondaryFilterBlockViewModel>();

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Radio and checkbox selection changes and picker changes share this one handler.
            if (e.PropertyName == nameof(SecondaryFilterItemViewModel.IsSelected) || e.PropertyName == nameof(SecondaryFilterBlockViewModel.SelectedPickerOption))
            {
                CalculateIsResetEnabled();
            }
        }

        /// <summary>
        /// A group counts as changed when its picker is off the first option, its first radio item
        /// is not selected, or any checkbox is ticked. Example: with radio options [All, New, Used]
        /// and Used tapped, Filters[0] is unselected, so Reset turns on. A group with no options
        /// throws on index 0, and the exception is logged while the button keeps its previous
        /// state.
        /// </summary>
        private void CalculateIsResetEnabled()
        {
            try
            {
                var res = false;
                foreach (var x in FiltersBlocks)
                {
                    switch (x.ControlType)
                    {
                        case enControlType.expanded:
                        case enControlType.None:
                            res |= !(x.SelectedPickerOption == (x.PickerOptions[0] as SecondaryFilterModel));
                            break;
                        case enControlType.single:
                            res |= !x.Filters[0].IsSelected;
                            break;
                        case enControlType.multiple:
                            res |= x.Filters.Any(f => f.IsSelected);
                            break;
                    }
                }
                IsEnableCancelButton = res;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, this.GetType().FullName, nameof(CalculateIsResetEnabled));
            }
        }

        private void SubscribeEvents()
        {
            // Only items present at this moment are subscribed, so this must run after
            // FiltersBlocks is filled.
            FiltersBlocks.ForEach(x => x.Filters.ForEach(f => f.PropertyChanged += Item_PropertyChanged));
            FiltersBlocks.ForEach(x => x.PropertyChanged += Item_PropertyChanged);
        }
        protected override Task OnNavigatedProtectedWithModel(SecondaryFiltersPopupInfo p)
        {
            try
            {
                // The cancel button is relabelled Reset to match OnCancelCommand, which restores
                // defaults.
                base.CancelButtonText = _translateExtensionService.Translate("Reset");
                Title = _translateExtensionService.Translate("csSecondaryFilters");
                if (p == null)
                {
                    // With no model, no blocks are built and no events are subscribed.
                    return base.OnNavigatedProtected(p);
                }
                if (p.Filters != null)
                {
                    p.Filters.ForEach(x => FiltersBlocks.Add(new SecondaryFilterBlockViewModel(x)));
                }
                // Reset starts enabled whenever earlier selections were passed in, without
                // checking them against the defaults.
                IsEnableCancelButton = p.SelectedFilters != null && p.SelectedFilters.Any();
                if (IsEnableCancelButton)
                {
                    foreach (var x in FiltersBlocks)
                    {
                        switch (x.ControlType)
                        {
                            case enControlType.single:
                                // Each radio item is set from its membership in SelectedFilters,
                                // which overwrites the first-item default set in the block's
                                // constructor.
                                x.Filters.ForEach(f => f.IsSelected = (p.SelectedFilters.Contains(f.Filter)));
                                // A change notification named RadioButtonImage is raised for every
                                // item so that bindings on that name refresh.
                                x.Filters.ForEach(f => f.RaisePropertyChanged("RadioButtonImage"));
                                break;
                            case enControlType.multiple:
                                x.Filters.Where(f => p.SelectedFilters.Contains(f.Filter)).ForEach(f => f.IsSelected = true);
                                break;
                            case enControlType.expanded:
                            case enControlType.None:
                                {
                                    x.PickerOptions.Where(f => p.SelectedFilters.Contains((f as SecondaryFilterModel).Filter)).ForEach(f => f.IsSelected = true);
                                    // The first matching option becomes the picker selection, and
                                    // with no match it falls back to the first option.
                                    var selfPickFilter = x.PickerOptions.FirstOrDefault(x => x.IsSelected) ?? x.PickerOptions[0];
                                    x.SelectedPickerOption = selfPickFilter as SecondaryFilterModel;
                                    break;
                                }
                        }
                    }
                }
                // Subscribing last keeps the restore steps above from triggering
                // CalculateIsResetEnabled.
                SubscribeEvents();
            }
            catch (Exception ex)
            {
                LogService.Log(ex, this.GetType().FullName, nameof(OnNavigatedProtectedWithModel));
            }
            return base.OnNavigatedProtectedWithModel(p);
        }

        protected override Task OnOkCommand()
        {
            try
            {
                List<AdditionalFilter> selectedValues = new List<AdditionalFilter>();
                // With Reset disabled, every group is at its defaults and SelectedValue becomes an
                // empty list.
                if (IsEnableCancelButton)
                {
                    foreach (var item in FiltersBlocks)
                    {
                        switch (item.ControlType)
                        {
                            case enControlType.expanded:
                            case enControlType.None:
                                {
                                    // Picker groups always add their current option's filter, even
                                    // when it is the default first option.
                                    selectedValues.Add(item.SelectedPickerOption.Filter);
                                    break;
                                }
                            case enControlType.multiple:
                                {
                                    item.Filters.Where(f => f.IsSelected).ForEach(f=> selectedValues.Add(f.Filter));
                                    break;
                                }
                        }
                    }
                    if (FiltersBlocks.Any() || FiltersBlocks.Any(x => x.ControlType == enControlType.single && !x.Filters[0].IsSelected))
                    {
                        // Selected radio items are appended after the picker and checkbox values
                        // of all groups.
                        FiltersBlocks.Where(x => x.ControlType == enControlType.single).ForEach(x => x.Filters.Where(f => f.IsSelected).ForEach(f => selectedValues.Add(f.Filter)));
                    }
                }

                // An exception above skips this assignment and the unsubscribe, but
                // base.OnOkCommand still runs.
                SelectedValue = selectedValues;
                UnsubscribeEventsProtected();
            }
            catch (Exception ex)
            {
                LogService.Log(ex, this.GetType().FullName, nameof(OnOkCommand));
            }
            return base.OnOkCommand();
        }

        protected override Task OnCancelCommand()
        {
            try
            {
                // While events are subscribed, each write here still reaches Item_PropertyChanged,
                // and the final assignment to IsEnableCancelButton settles the result.
                foreach (var x in FiltersBlocks)
                {

                    switch (x.ControlType)
                    {
                        case enControlType.expanded:
                        case enControlType.None:
                            x.SelectedPickerOption = x.PickerOptions[0] as SecondaryFilterModel;
                            break;
                        case enControlType.single:
                            x.Filters.ForEach(f => f.IsSelected = false);
                            // Clearing every item before selecting the first one leaves only the
                            // default radio item selected.
                            x.Filters[0].IsSelected = true;
                            break;
                        case enControlType.multiple:
                            x.Filters.ForEach(f => f.IsSelected = false);
                            break;
                    }
                }
                IsEnableCancelButton = false;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, this.GetType().FullName, nameof(OnCancelCommand));
            }
            // The base cancel handler is not called, so Reset only changes the selections held
            // here.
            return Task.CompletedTask;
        }

        protected override Task OnCloseCommand()
        {
            // Closing commits the current selection the same way OK does.
            return OnOkCommand();
        }

        protected override void UnsubscribeEventsProtected()
        {
            // This mirrors SubscribeEvents and detaches the same handler from every item and
            // block.
            base.UnsubscribeEventsProtected();
            FiltersBlocks.ForEach(x => x.Filters.ForEach(f => f.PropertyChanged -= Item_PropertyChanged));
            FiltersBlocks.ForEach(x => x.PropertyChanged -= Item_PropertyChanged);
        }
    }
}
