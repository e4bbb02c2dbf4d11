/*
 * Holds option tiles in an observable collection so bound views track added and removed items.
 */
using System.Collections.ObjectModel;

namespace VelvaVan.UI.ViewModels
{
    public class OptionItemsViewModel : BaseApplicationViewModel
    {
        public ObservableCollection<OptionItemViewModel> Items { get; set; } = new ObservableCollection<OptionItemViewModel>();
    }
}
