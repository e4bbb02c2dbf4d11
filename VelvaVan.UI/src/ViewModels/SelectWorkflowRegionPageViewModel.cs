/*
 * Lets the user pick one country and, on confirmation, saves its code to the user settings,
 * updates the subscription, closes the modal, then either starts the walkthrough or reloads. On
 * navigation, cached countries fill Items with tiles sized to fit the display width. The select
 * handler keeps at most one item selected, and moving on needs that selection plus connectivity.
 */
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using Xamarin.Forms.Xaml;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.MVVM.ViewModels;

namespace VelvaVan.UI.ViewModels
{
    public class SelectWorkflowRegionPageViewModel : BaseApplicationViewModel
    {
        /// <summary>
        /// A null Items list yields false, so moving on also needs a connection.
        /// </summary>
        public override bool IsCanMoveNext => (Items?.Select(x => x).Any(x => x.IsSelected) ?? false) && _connectivityService.IsConnected;

        protected override async Task OnNextCommand()
        {
            IsBusy = true;
            try
            {
            var model = _userService.CurrentUser.UserSubscribtionInstance;
            var settingsModel = _userService.CurrentUser.UserSettingsInstance;

            // First throws when nothing is selected, which the IsCanMoveNext check is meant to
            // prevent.
            var selected = (Items.First(x => x.IsSelected).Model as Country);

            await _userService.UpdateUserSettings("", selected.Code);

            await _userService.UpdateSubscription(true);

            await _navigationService.PopModalAsync();

            if (!_settingsService.IsTutorialScreenShown)
            {
                _commandsBus.RaiseCommand(enCustomCommand.ShowWalkThroughScreen);

                await _navigationService.NavigateModal("csLoginCarouselView");
            }
            else
            {
                _commandsBus.RaiseCommand(enCommand.Reload);
            }
            }
            finally
            {
                // The busy flag is cleared even when an update or a navigation step throws.
                IsBusy = false;
            }
        }

        protected override Task OnSelectCommandProtected(object p)
        {
            var model = p as BaseViewModel;
            if (model != null)
            {
                if (model.IsSelected)
                    model.IsSelected = false;
                else
                {
                    // Clearing every item before selecting keeps the selection to a single
                    // country.
                    Items.ForEach(x => x.IsSelected = false);
                    model.IsSelected = true;
                }
            }

            // Raised so that bindings to the Next condition re-evaluate after each toggle.
            RaisePropertyChanged("IsCanMoveNext");

            return Task.CompletedTask;
        }
        public ObservableCollection<CountryItemViewModel> Items { get; set; } = new ObservableCollection<CountryItemViewModel>();
        protected override async Task OnNavigatedProtected(object p)
        {
            try
            {                
                var items = await _domainEntitiesService.GetBaseItemsFromCacheAsync<Country>();

                // For example, width 400 and 3 countries give (400 - 48 - 90) / 3 ≈ 87.33 per
                // image, and a frame of 95.33.
                double imageSize = (_essentialsService.DisplayWidth - 48 - 30 * items.Count) / items.Count;
                double frameWidth = imageSize + 8;

                items.OrderByDescending(x => x.Name).ForEach(x =>
                {
                    Items.Add(new CountryItemViewModel(x)
                    {
                        ImageSize = imageSize,
                        FrameWidth = frameWidth
                    });
                });
                await base.OnNavigatedProtected(p);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so base navigation is skipped when loading
                // fails.
                LogService.Log(ex);
            }
        }
    }
}
