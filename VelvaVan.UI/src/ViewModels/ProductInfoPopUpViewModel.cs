#region Using Directives

using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.MVVM.ViewModels;

#endregion

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// Pop-up listing one product's title, image, descriptions and features; the bottom buttons
    /// stay hidden.
    /// </summary>
    public class ProductInfoPopUpViewModel : BaseModalPageViewModel<PopupInfo<ProductViewModel>>
    {
        public ProductInfoPopUpViewModel()
        {
            IsVisibleBottomButtons = false;

            Title = $"{_translateExtensionService.Translate("fs_s.solution_draft.product.title")} {_translateExtensionService.Translate("project_page.info.title").ToLower()}";
            FeatureLabel = $"{_translateExtensionService.Translate("fs_s.solution_draft.features")}{':'}";
        }

        public string FeatureLabel { get; private set; }
        public ObservableRangeCollection<BaseViewModel> Features { get; set; } = new ObservableRangeCollection<BaseViewModel>();

        protected override Task OnNavigatedProtectedWithModel(PopupInfo<ProductViewModel> p)
        {
            AutomationId = "Title_" + p.Model.Title;
            SubTitle = $"{_translateExtensionService.Translate("fs_s.solution_draft.product.title")}{':'} {p.Model.Title}";
            Description = p.Model.Model.GetTranslatedName();
            SubDescription = p.Model.Model.TranslatedDescription;
            Image = p.Model.Image;
            Task.Factory.StartNew(async () =>
            {
                // Features are filled only while the collection is empty, so a repeated navigation
                // does not append them twice; a null feature list leaves it empty.
                if (Features.NotAny() && Model.Model.Model.Features != null)
                {
                    // The collection is bound to the view, so AddRange is marshalled onto the main
                    // thread.
                    await _essentialsService.ExecuteInMainThreadAsync(() => Features.AddRange(Model.Model.Model.Features.Select(x => new BaseViewModel { Title = x })));
                }
            }, TaskCreationOptions.LongRunning);

            // This reads Model while the base call below receives p, so the features may be read
            // before Model holds this product.
            return base.OnNavigatedProtectedWithModel(p);
        }
    }
}
