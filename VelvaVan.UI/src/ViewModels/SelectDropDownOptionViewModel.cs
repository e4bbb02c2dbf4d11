/*
 * Runs a modal list for picking one option from a drop-down. On navigation it takes the items, the
 * current selection and the title from its DropDownArgs model. Selecting an item writes the result
 * back to that model, invokes its callback and closes the modal. Selection state lives on each
 * item's IsSelected flag, which navigation resets so that only the preselected item is marked.
 * Back closes the modal without touching the model.
 */
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.UI.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.Extensions;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;
using VelvaVan.Standard.Models.Contracts;

namespace VelvaVan.UI.ViewModels
{
    public class SelectDropDownOptionViewModel : BaseApplicationViewModel<DropDownArgs>
    {
        private IList<IPickerItemModel> _Items;
        private IPickerItemModel _SelectedItem;
        public IList<IPickerItemModel> Items
        {
            get => _Items;
            set => SetProperty(ref _Items, value);
        }

        public IPickerItemModel SelectedItem
        {
            get => _SelectedItem;
            set => SetProperty(ref _SelectedItem, value);
        }

        public string TitleListText { get; }

        public string SelectButtonText { get; }

        public string BackButtonText { get; }

        public SelectDropDownOptionViewModel() 
        {
            SelectItemCommand = new AsyncCommand<IPickerItemModel>("SelectItemCommand", OnSelectItemCommand);
            TitleListText = _translateExtensionService.Translate("SelectValue", true);
            SelectButtonText = _translateExtensionService.Translate("user_lookup_modal.select");
            BackButtonText = _translateExtensionService.Translate("assignment_modal.back");
        }

        public ICommand OkCommand { get; }
        public ICommand CancelCommand { get; }
        public ICommand SelectItemCommand { get; }

        private Task OnOkCommand()
        {
            // A deselected item is reported as null, so the caller sees that nothing was chosen.
            Model.SelectedItem = SelectedItem.IsSelected ? SelectedItem : null;
            Model.ChangeSelectedItem?.Invoke();
            return _navigationService.PopModalAsync();
        }

        private Task OnSelectItemCommand(IPickerItemModel p)
        {
            try
            {
                // Tapping the already selected item toggles it off, unless deselection is
                // disabled, and then closes the modal.
                if (_SelectedItem == p)
                {
                    if (!Model.IsIgnoreDeselection)
                    {
                        SelectedItem.IsSelected = !SelectedItem.IsSelected;
                    }
                    return OnOkCommand();
                }

                // Clears the old item so that only one item stays marked.
                if (_SelectedItem != null)
                {
                    _SelectedItem.IsSelected = false;
                }

                SelectedItem = p;
                SelectedItem.IsSelected = true;
                return OnOkCommand();
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(OnSelectItemCommand));
                // If anything throws, the modal stays open.
                return Task.CompletedTask;
            }
        }

        protected override Task OnBackCommand()
        {
            return _navigationService.PopModalAsync();
        }

        protected override async Task OnNavigatedProtected(object p)
        {
            await base.OnNavigatedProtected(p);
            using (new ExecuteWithIsBusyOnTheCurrentPage(nameof(OnNavigatedProtected)))
            {
                try
                {
                    Items = Model.Items;
                    // Every item needs an AutomationId; a missing one raises an alert through the
                    // catch and leaves the selection and title unset.
                    if (Items.Any(x => x.AutomationId.IsNullOrEmpty()))
                    {
                        throw new ArgumentException($"AutomationId should be filled for Items");
                    }

                    SelectedItem = Model.SelectedItem;

                    Title = Model.Title;

                    // Clears flags left over from earlier use of the same items before the
                    // preselected one is marked.
                    Items.ForEach(x =>
                    {
                        x.IsSelected = false;
                    });

                    if (SelectedItem != null)
                    {
                        SelectedItem.IsSelected = true;
                    }
                }
                catch (Exception ex)
                {
                    LogService.Log(ex, string.Empty, nameof(OnNavigatedProtected));
                    _commandsBus.RaiseCommand(enCommand.ShowExceptionAlert, ex.Message);
                }
            }
        }
    }
}
