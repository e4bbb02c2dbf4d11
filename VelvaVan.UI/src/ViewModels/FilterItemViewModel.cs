/*
 * Exposes a dialog filter item's image, translated text and status as read-only values for a
 * filter entry, read through FilterItem on each access.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.UserDialogs;
using VelvaVan.Standard.Models.App.Enums;

namespace VelvaVan.UI.ViewModels
{
    public class FilterItemViewModel : BaseApplicationViewModel
    {
        public string FilterItemImageSource => FilterItem?.ImageSource;
        public string FilterItemText => FilterItem?.Translation;
        public DialogFilterItem FilterItem { get; set; }

        public enProfessionalServiceStatus Status => FilterItem.Status;
    }
}
