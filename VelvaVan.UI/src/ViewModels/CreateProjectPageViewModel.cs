/*
 * Drives the three-step project creation page, made of project info, address and contact. Each
 * step's view model is registered under a 1-based index that the base stepper uses for navigation
 * and validation. On navigation it fills the default name, the country list and the phone codes,
 * then runs the base logic. Leaving the last step sends one ProjectRequest built from all three
 * steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VelvaVan.Standard.Models.App;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Data.Models;
using Pelvilix.Extensions;
using VelvaVan.Core.Models.Web.Requests.Projects;
using VelvaVan.Standard.Models.Web.Responses;
using VelvaVan.UI.ViewModels.Projects;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Core.Models.App.EntitiesEF;

namespace VelvaVan.UI.ViewModels
{
    public class CreateProjectPageViewModel : BaseStepperedPageViewModel<string>
    {
        /// <summary>
        /// On the first step the back button reads cancel and leaves the page (see
        /// OnBackCommandFromTheFirstStep).
        /// </summary>
        public override string PreviousButtonText => IsFirstStep ?
                _translateExtensionService.Translate("dashboard.projects-navigation.modals.cancel") :
                _translateExtensionService.Translate("assignment_modal.back");

        public override string NextButtonText => IsLastStep ?
            _translateExtensionService.Translate("assignment_modal.add_project") :
            _translateExtensionService.Translate("ej.buttons.next");

        private CreateProjectInfoStepViewModel _ProjectInfoStepViewModel;
        public CreateProjectInfoStepViewModel ProjectInfoStepViewModel
        {
            get => _ProjectInfoStepViewModel;
            set => SetProperty(ref _ProjectInfoStepViewModel, value);
        }

        private CreateProjectAddressStepViewModel _AddressStepViewModel;

        public CreateProjectAddressStepViewModel AddressStepViewModel
        {
            get => _AddressStepViewModel;
            set => SetProperty(ref _AddressStepViewModel, value);
        }

        private CreateProjectContactInfoStepViewModel _ContactInfoStepViewModel;
        public CreateProjectContactInfoStepViewModel ContactInfoStepViewModel
        {
            get => _ContactInfoStepViewModel;
            set => SetProperty(ref _ContactInfoStepViewModel, value);
        }

        /// <summary>
        /// Keys 1 to 3 must match the Index values yielded by GetInitialStepsCollection.
        /// </summary>
        private Dictionary<int, BaseValidatableStepperItemViewModel> _controlData = new Dictionary<int, BaseValidatableStepperItemViewModel>();

        public CreateProjectPageViewModel()
        {
            ProjectInfoStepViewModel = new CreateProjectInfoStepViewModel();
            AddressStepViewModel = new CreateProjectAddressStepViewModel();
            ContactInfoStepViewModel = new CreateProjectContactInfoStepViewModel();

            // The order of these additions fixes the step numbers: info is 1, address is 2,
            // contact is 3.
            _controlData.Add(1, ProjectInfoStepViewModel);
            _controlData.Add(2, AddressStepViewModel);
            _controlData.Add(3, ContactInfoStepViewModel);
        }

        protected override bool IsLastStepNow()
        {
            // With three steps, index 3 is the last one, so step indexes here start at 1.
            return StepIndex == _controlData.Count;
        }

        protected override IEnumerable<StepItemViewModel> GetInitialStepsCollection()
        {
            yield return new StepItemViewModel()
            {
                Index = 1,
                DisplayName = _translateExtensionService.Translate("project_page.info.title")
            };

            yield return new StepItemViewModel()
            {
                Index = 2,
                DisplayName = _translateExtensionService.Translate("details.form.address")
            };
            
            yield return new StepItemViewModel()
            {
                Index = 3,
                DisplayName = _translateExtensionService.Translate("add_project.contact_person_section")
            };
        }

        protected override Task OnBackCommandFromTheFirstStep()
        {
            return _navigationService.PopAsync(1, true);
        }

        protected override BaseValidatableStepperItemViewModel GetControlDataByIndex(int index)
        {
            // An index outside 1 to 3 throws KeyNotFoundException from the dictionary.
            return _controlData[index];
        }

        protected override int GetControlDataCount()
        {
            return _controlData.Count;
        }

        protected override async Task OnNextCommandFromTheLastStep()
        {
            using var _ = new ExecuteWithIsBusyOnTheCurrentPage(nameof(OnNextCommandFromTheLastStep));

            // CountryCode and PortfolioCode both take the selected country's code.
            var projectRequest = new ProjectRequest(
                ProjectInfoStepViewModel.ProjectName,
                ContactInfoStepViewModel.ContactEmail)
            {
                Address1 = AddressStepViewModel.Address1,
                Address2 = AddressStepViewModel.Address2,
                City = AddressStepViewModel.City,
                State = AddressStepViewModel.State,
                ZipCode = AddressStepViewModel.PostalCode,
                CountryCode = ProjectInfoStepViewModel.SelectedCountry.Model.Code,
                PortfolioCode = ProjectInfoStepViewModel.SelectedCountry.Model.Code
            };

            projectRequest.ContactPerson.CountryPhoneCode = ContactInfoStepViewModel.SelectedCountryPhoneCode.Value;
            projectRequest.ContactPerson.Phone = ContactInfoStepViewModel.ContactPhone;
            projectRequest.ContactPerson.Name = ContactInfoStepViewModel.ContactPerson;
            projectRequest.ContactPerson.Email = ContactInfoStepViewModel.ContactEmail;
            projectRequest.ContactPerson.Company = ContactInfoStepViewModel.Company;
            // A null result leaves the user on the page. On success the page is popped first, and
            // then ProjectCreated is raised with the new project.
            var project = await _projectServices.CreateProject(projectRequest);
            if (project != null)
            {
                await _navigationService.PopAsync(1, true);
                _commandsBus.RaiseCommand(enCustomCommand.ProjectCreated, project);
            }
        }

        protected override async Task OnNavigatedProtected(object p)
        {
            // Sets the default project name each time this runs, replacing any earlier value.
            ProjectInfoStepViewModel.ProjectName = _translateExtensionService.Translate("project.new");
            var countryList = await _userService.GetCountries();
            if (countryList.IsSuccess)
            {
                ProjectInfoStepViewModel.Countries = countryList.Model.Select(x => new CountryItemViewModel(x)).OfType<IPickerItemModel>().ToList();
                // Preselects the country whose code matches the CountryCode of the user's first
                // settings entry; it is null when none matches.
                ProjectInfoStepViewModel.SelectedCountry = ProjectInfoStepViewModel.Countries.OfType<CountryItemViewModel>().FirstOrDefault(x => x.Model.Code == _userService.CurrentUser.UserSettings.First().CountryCode);
            }

            // This list is read synchronously. If it is null, the phone code picker stays empty
            // and no code is preselected.
            var countryPhoneCodes = _userService.GetCountryPhoneCodes();
            if (countryPhoneCodes != null)
            {
                ContactInfoStepViewModel.CountryPhoneCodes = countryPhoneCodes.Select(x => new CountryPhoneCodesItemViewModel(x)).OfType<IPickerItemModel>().ToList();

                string countryCode = _userService.CurrentUser.MarketOriginalCountry;
                // Preselects by comparing isoCodes with the user's MarketOriginalCountry.
                ContactInfoStepViewModel.SelectedCountryPhoneCode = ContactInfoStepViewModel.CountryPhoneCodes.OfType<CountryPhoneCodesItemViewModel>().FirstOrDefault(x => x.Model.isoCodes == countryCode);
            }
            // The base logic runs only after both pickers are filled.
            await base.OnNavigatedProtected(p);
        }
    }
}
