/*
 * Turns one AdditionalFilters group into a view model whose shape depends on its parsed control
 * type. Picker-style groups fill PickerOptions and preselect the first option. Multiple groups
 * fill Filters with checkbox items. Single groups fill Filters with radio items and select the
 * first one. Titles and option labels are translated from keys under the
 * "fs_s.additional-filters." prefix. Radio taps arrive through ItemTappedCommand, which leaves
 * only the tapped radio item selected within the group.
 */
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Core.Models.App.Models;
using VelvaVan.Data.Models.App.Search;
using VelvaVan.Standard.Models.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;

namespace VelvaVan.UI.ViewModels
{
    public class SecondaryFilterBlockViewModel : BaseApplicationViewModel
    {
        public SecondaryFilterBlockViewModel(AdditionalFilters filterBlock)
        {
            ItemTappedCommand = new DelegateCommand<SecondaryFilterRadioItemViewModel>(nameof(ItemTappedCommand), HandleTapCommand);

            // An unknown or empty ControlType leaves the enum's default, None, which is handled
            // like a picker ("expanded").
            Enum.TryParse(filterBlock.ControlType, out enControlType _controlType);
            ControlType = _controlType;
            // Without a title, Title stays unset, so IsTitleNotEmpty reports false.
            if (!string.IsNullOrWhiteSpace(filterBlock?.Title))
            {
                Title = _translateExtensionService.Translate("fs_s.additional-filters." + filterBlock.Title, ControlType == enControlType.multiple);
                // The AutomationId is built from the raw key, not the translated text, so it does
                // not change with the language.
                AutomationId = "ID_" + filterBlock.Title;
            }
            if (filterBlock?.Filters?.Any() ?? false)
            {
                foreach (var filter in filterBlock.Filters)
                {
                    // expanded and None both fill PickerOptions only; Filters stays empty for these
                    // groups.
                    if (ControlType == enControlType.expanded || ControlType == enControlType.None)
                    {
                        // The option keeps its value, translated label and source filter together,
                        // so committing the picker choice can hand back the original
                        // AdditionalFilter.
                        PickerOptions.Add(new SecondaryFilterModel(filter.Value, _translateExtensionService.Translate("fs_s.additional-filters." + filter.TranslationKey), filter));
                        continue;
                    }
                    if (ControlType == enControlType.multiple)
                    {
                        Filters.Add(new SecondaryFilterItemViewModel
                        {
                            Title = _translateExtensionService.Translate("fs_s.additional-filters." + filter.TranslationKey),
                            ToolTipTranslationKey = filter.ToolTip,
                            Filter = filter

                        });
                        continue;
                    }
                    if (ControlType == enControlType.single)
                    {
                        Filters.Add(new SecondaryFilterRadioItemViewModel
                        {
                            Title = _translateExtensionService.Translate("fs_s.additional-filters." + filter.TranslationKey),
                            Filter = filter
                        });
                    }
                }
                // Filters is a plain List that raises no events of its own, so the change is
                // announced once after the list is filled.
                RaisePropertyChanged(nameof(Filters));
                // Picker groups start on their first option, and SecondaryFiltersViewModel treats
                // that option as the default when deciding whether Reset is enabled.
                if (PickerOptions.Any())
                    SelectedPickerOption = PickerOptions.FirstOrDefault() as SecondaryFilterModel;

                // The first radio item is the group's default, and selecting it here makes a fresh
                // single group count as unchanged.
                if (ControlType == enControlType.single && Filters.Any())
                {
                    Filters[0].IsSelected = true;

                }

            }
          
        }

        public List<SecondaryFilterItemViewModel> Filters { get; set; } = new List<SecondaryFilterItemViewModel>();
        public bool IsTitleNotEmpty
        {
            get
            {
                return !string.IsNullOrWhiteSpace(Title);
            }
        }

        public enControlType ControlType { get; set; }

        public IList<IPickerItemModel> PickerOptions { get; set; } = new List<IPickerItemModel>();

        private SecondaryFilterModel _SelectedPickerOption;
        public SecondaryFilterModel SelectedPickerOption
        {
            set
            {
                // A null write, such as a picker clearing its selection, is refused once a value
                // exists. The old value is written back through this setter, which raises
                // PropertyChanged so the binding shows it again. Null is stored only while nothing
                // was selected before.
                if (value == null && _SelectedPickerOption != null)
                {
                    SelectedPickerOption = _SelectedPickerOption;
                    return;
                }
                _SelectedPickerOption = value;
                RaisePropertyChanged();
            }
            get
            {
                return _SelectedPickerOption;
            }
        }

        public ICommand ItemTappedCommand { get; }

        /// <summary>
        /// Tapping the item that is already selected does nothing, so taps cannot leave a group
        /// with no selection. Any other tap clears every item in Filters and selects the tapped
        /// one. A null argument throws on the first read, and the exception is logged.
        /// </summary>
        private void HandleTapCommand(SecondaryFilterRadioItemViewModel data)
        {
            try
            {
                if (data.IsSelected)
                {
                    return;
                }

                foreach (var f in Filters)
                {
                    if (f.IsSelected)
                    {
                        f.IsSelected = false;
                    }
                }
                data.IsSelected = true;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, this.GetType().FullName, nameof(HandleTapCommand));
            }
        }
    }
}
