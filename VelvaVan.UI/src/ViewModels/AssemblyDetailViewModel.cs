/*
 * View-model state for choosing an application type in a professional-service form. Changing the
 * selection flags the form as changed, and Validate marks the field visited and sets IsValid only
 * when a type is chosen. ApplyDuplicate fills the selection from a duplicated entry unless the
 * user has already changed it. Both commands set IsBusy around a user-service call that opens a
 * page.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Pelvilix.MVVM.Commands;

namespace VelvaVan.UI.ViewModels {
    public class AssemblyDetailViewModel : ProfServiceControlBaseViewModel {
        #region Fields

        private EJPickerItemViewModel _SelectedApplicationType;
        private bool _WasVisitedApplicationType;
        private List<IPickerItemModel> _ApplicationTypes;

        #endregion

        /// <summary>
        /// Starts invalid, so the form stays incomplete until Validate finds a selection.
        /// </summary>
        public AssemblyDetailViewModel() {
            IsValid = false;

            OpenEndoShieldLinkCommand = new AsyncCommand("OpenEndoShieldLinkCommand", OnOpenEndoShieldLinkCommand);
            OpenEndoShieldInstallationLinkCommand = new AsyncCommand("OpenEndoShieldInstallationLinkCommand", OnOpenEndoShieldInstallationLinkCommand);
        }

        #region Property

        public EJPickerItemViewModel SelectedApplicationType {
            get => _SelectedApplicationType;
            set {
                // Assigning the same reference again returns early, so repeated bindings do not
                // raise the changed flags.
                if (_SelectedApplicationType == value) {
                    return;
                }

                IsChanged = true;
                // Any real change sets both flags, including the reset to null in ClearData. Once
                // set, ApplyDuplicate stops overwriting the choice.
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _SelectedApplicationType, value);
            }
        }

        public bool WasVisitedApplicationType {
            get => _WasVisitedApplicationType;
            set => SetProperty(ref _WasVisitedApplicationType, value);
        }

        public List<IPickerItemModel> ApplicationTypes {
            get => _ApplicationTypes;
            set => SetProperty(ref _ApplicationTypes, value);
        }

        public string ApplicationTypeLabel => _translateExtensionService.Translate("ej.create.application_type");

        public string ApplicationTypeErrorLabel => string.Format(_translateExtensionService.Translate("RequiredField"), _translateExtensionService.Translate("ej.create.application_type"));

        #endregion

        public ICommand OpenEndoShieldLinkCommand { get; }

        public ICommand OpenEndoShieldInstallationLinkCommand { get; }

        public override void ClearData() {
            SelectedApplicationType = null;
            // Cleared after the null assignment, because that assignment itself sets IsChanged to
            // true.
            IsChanged = false;
            WasVisitedApplicationType = false;
        }

        public override Task Validate() {
            // Marks the field as visited so the required-field error can apply even if the picker
            // was never opened.
            WasVisitedApplicationType = true;

            IsValid = SelectedApplicationType != null;

            return Task.CompletedTask;
        }

        internal override void ApplyDuplicate(enApplicationType applicationType, ProfessionalServiceInfo professionalServiceInfo) {
            if (IsChangedDuringDuplicateAction) {
                return;
            }

            // First throws if no EJPickerItemViewModel matches, so ApplicationTypes must already
            // hold an item for every type that can be duplicated.
            SelectedApplicationType = ApplicationTypes
                .OfType<EJPickerItemViewModel>()
                .First(x => x.ApplicationType == applicationType);
        }

        private async Task OnOpenEndoShieldLinkCommand() {
            // IsBusy is set before the await and cleared after it completes.
            IsBusy = true;
            await _userService.OpenEndoShieldLinkPage();
            IsBusy = false;
        }

        private async Task OnOpenEndoShieldInstallationLinkCommand() {
            IsBusy = true;
            await _userService.OpenEndoShieldInstallationLinkPage();
            IsBusy = false;
        }
    }
}
