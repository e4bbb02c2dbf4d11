/*
 * Wraps a dialog action for binding. Assigning Action copies its translation and description into
 * Title and Description, and IsSelected tracks selection with change notification.
 */
using VelvaVan.Standard.Models.App.UserDialogs;
using VelvaVan.Standard.Models.App.Enums;

namespace VelvaVan.UI.ViewModels
{
    public class ActionViewModel : BaseApplicationViewModel
    {
        private DialogAction _action;
        public DialogAction Action
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value;
                // A null action clears both texts instead of throwing.
                Title = _action?.Translation;
                Description = _action?.Description;
            }
        }
        private bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { SetPropertyWith(ref _IsSelected, value);  }
        }
    }
}
