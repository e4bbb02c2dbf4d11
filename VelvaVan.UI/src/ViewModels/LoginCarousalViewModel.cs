/*
 * Runs the tutorial carousel. The constructor builds the slide list, selects the first slide and
 * copies its title, description and image onto the page. Next advances Step and SelectedItem, and
 * on the last slide it runs Skip instead. Skip sets IsTutorialScreenShown, turns off Is3G4GEnabled
 * on the current user and saves the user. If the save succeeds it closes the modal and raises
 * InitializeHome.
 */
using VelvaVan.Standard.Models.App.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VelvaVan.UI.Views;
using Xamarin.Forms;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// One carousel slide: URL is an image resource, and Title and Description come from the base
    /// view model.
    /// </summary>
    public class Data : Pelvilix.MVVM.ViewModels.BaseViewModel
    {
        public string URL { get; set; }
        public bool IsSwitchVisible { get; set; }
    }

    /// <summary>
    /// Tutorial carousel; the slide set depends on IsJALLALIAVersion.
    /// </summary>
    public class LoginCarousalViewModel : BaseApplicationViewModel<object, ILoginCarousalView>
    {
        bool _IsSingleImage;
        int _Step;
        Data _SelectedItem;
        public IList<Data> ItemsImages { get; }
        public bool IsSingleImage
        {
            get { return _IsSingleImage; }
            set { SetProperty(ref _IsSingleImage, value); }
        }
        public int Step
        {
            get { return _Step; }
            set { SetProperty(ref _Step, value); }
        }


        public Data SelectedItem
        {
            get { return _SelectedItem; }
            set { SetProperty(ref _SelectedItem, value); }
        }
        /// <summary>
        /// Each read creates a new AsyncCommand.
        /// </summary>
        public IAsyncCommand SkipCommand
        {
            // На этом экране нужно оставить кнопку Skip. При нажатии на него должно появляться основное окно приложения
            get { return new AsyncCommand(nameof(SkipCommand), OnSkipCommand); }
        }
        public LoginCarousalViewModel()
        {
            // Both branches produce at least one slide, which First() below requires.
            Step = 0;

            // The standard variant has two slides; the JALLALIA variant has a single slide.
            if (!IsJALLALIAVersion)
            {
                ItemsImages = new List<Data>
                {
                    new Data{ URL = Core.Constants.Icons.csFIND_SOLUTION_RESOURCE_IMAGE,
                        Title = _translateExtensionService.Translate("csFindASolution"),
                        Description =_translateExtensionService.Translate("csSelectGuidedSearch") },
                    new Data{ URL = Core.Constants.Icons.csSOLUTION_RESOURCE_IMAGE,
                        Title = _translateExtensionService.Translate("csManageSolution"),
                        Description =_translateExtensionService.Translate("csGoToManagedAssetsTab") },
                };
            }
            else
            {
                ItemsImages = new List<Data>
                {
                    new Data{ URL = Core.Constants.Icons.csPROFESSIONAL_SERVICE_RESOURCE_IMAGE,
                        Title = _translateExtensionService.Translate("dashboard.solutions_services.services"),
                        Description = _translateExtensionService.Translate("csTapTheButtonPlus") },
                };
            }

            SelectedItem = ItemsImages.First();
            // True only for the JALLALIA variant, which has exactly one slide.
            IsSingleImage = ItemsImages.Count() == 1;

            // The page-level title, description and image come from the first slide and are set
            // only here, not when Step changes.
            Title = SelectedItem.Title;
            Description = SelectedItem.Description;
            Image = SelectedItem.URL;
        }

        async Task OnSkipCommand()
        {
            _settingsService.IsTutorialScreenShown = true;

            // Mobile-data use is switched off for the user before the save.
            _userService.CurrentUser.Is3G4GEnabled = false;

            var result = await _domainEntitiesService.UpdateItemAsync<User>(_userService.CurrentUser);

            // If the save returns false, the tutorial is still marked as shown but the page stays
            // open.
            if (result)
            {
                await _navigationService.PopModalAsync();

                _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.InitializeHome, null);
            }
        }

        protected override Task OnNextCommand()
        {
            // With two slides, Next from Step 0 shows slide 1, and Next again at Step 1 (Count -
            // 1) runs Skip. With one slide, the first Next runs Skip.
            if (Step == (ItemsImages.Count - 1))
                return SkipCommand.ExecuteAsync();

            Step++;

            SelectedItem = ItemsImages.ElementAt(Step);

            // On Android the view is also scrolled to the new position explicitly.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
                View.ScrollToPosition(Step);

            return Task.CompletedTask;
        }
    }
}
