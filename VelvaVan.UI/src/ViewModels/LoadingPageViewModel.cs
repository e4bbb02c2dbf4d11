/*
 * Loading page model that sets IsBusy before running the base appearing logic, so the busy
 * indicator shows as soon as the page appears. Nothing here clears IsBusy again.
 */
using System.Threading.Tasks;
using Pelvilix;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;
using Xamarin.Forms;
using Pelvilix.Services.Contracts;
using Pelvilix.Services;
using Pelvilix.Extensions;
using Pelvilix.Enums;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Core.Services;
using Pelvilix.Data.Constants;
using Pelvilix.Data.Models;
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.Web.Responses;
using VelvaVan.Standard.Models.Web.Responses;

namespace VelvaVan.UI.ViewModels
{
    public class LoadingPageViewModel : BaseApplicationViewModel
    {
        protected override Task OnAppearingProtected()
        {
            IsBusy = true;

            return base.OnAppearingProtected();
        }

       
    }
}
