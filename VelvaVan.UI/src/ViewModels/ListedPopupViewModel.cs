/*
 * Backs a popup showing a list of strings under a translated subtitle ending in a colon and a
 * description ending in a period. The model's entries become a comma-separated display list.
 */
using VelvaVan.Core.Models.App.PopupsInfo;
using VelvaVan.UI.ViewModels.Base;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Pelvilix.Data.Extensions;

namespace VelvaVan.UI.ViewModels
{
    public class ListedPopupViewModel : Base.BaseApplicationPopupViewModel<ListedPopupInfo>
    {
        public ObservableCollection<string> Items { get; private set; }

        public ListedPopupViewModel()
        {
            SubTitle = $"{_translateExtensionService.Translate("fs_mobile.file_were_now_downloaded")}:";
            SubDescription = $"{_translateExtensionService.Translate("fs_mobile.try_again")}.";
        }

        protected override Task OnNavigatedProtectedWithModel(ListedPopupInfo p)
        {
            if (p.Model.NotAny())
            {
                return base.OnNavigatedProtectedWithModel(p);
            }

            // Every entry but the last gets a trailing comma, so ["a", "b", "c"] becomes "a,",
            // "b,", "c", and a single entry stays as is. When NotAny reports no entries, Items is
            // never assigned.
            Items = new ObservableCollection<string>(p.Model[0..^1].Select(x => x + ",").Append(p.Model.Last()));

            RaisePropertyChanged(nameof(Items));
            return base.OnNavigatedProtectedWithModel(p);
        }
    }
}
