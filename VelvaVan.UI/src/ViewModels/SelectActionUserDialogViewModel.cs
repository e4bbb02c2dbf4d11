/*
 * Selection dialog built from SelectActionPopupInfo. It wraps each action in an ActionViewModel
 * and preselects the one whose Id equals InputAction. It keeps a single item flagged IsSelected,
 * with SelectedValue mirroring that item's Action. The OK button is shown only when OkText is
 * non-empty.
 */
using VelvaVan.Standard.Models.App.UserDialogs;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace VelvaVan.UI.ViewModels
{
    public class SelectActionUserDialogViewModel : BaseModalPageViewModel<SelectActionPopupInfo>
    {
        ObservableCollection<ActionViewModel> _Actions;
        public ObservableCollection<ActionViewModel> Actions
        {
            get { return _Actions; }
            set { SetProperty(ref _Actions, value); }
        }

        ActionViewModel _SelectedItem;
        public ActionViewModel SelectedItem
        {
            get { return _SelectedItem; }
            set { SetProperty(ref _SelectedItem, value); }
        }

        protected override Task OnSelectCommandProtected(object p)
        {
            // Clears the previous flag first so that only one item stays marked. A parameter that
            // is not an ActionViewModel leaves SelectedItem and SelectedValue null.
            if (_SelectedItem != null)
                _SelectedItem.IsSelected = false;

            SelectedItem = p as ActionViewModel;
            if (SelectedItem != null)
                SelectedItem.IsSelected = true;
            SelectedValue = SelectedItem?.Action;

            return Task.CompletedTask;
        }


        protected override async Task OnNavigatedProtectedWithModel(SelectActionPopupInfo p)
        {
            Actions = new ObservableCollection<ActionViewModel>();
            foreach (var item in p.Actions)
            {
                Actions.Add(new ActionViewModel { Action = item });
            }

            if (Actions.Any())
            {
                // If no action has the input Id, the dialog opens with nothing selected.
                SelectedItem = Actions.FirstOrDefault(x => x.Action.Id == p.InputAction);
                SelectedValue = SelectedItem?.Action;
                if (SelectedItem != null)
                    SelectedItem.IsSelected = true;
            }
            
            await base.OnNavigatedProtectedWithModel(p);

            // Set after the base navigation has run; an empty or null OkText hides the OK button.
            IsVisibleOkButton = !string.IsNullOrEmpty(p.OkText);
        }
    }
}
