/*
 * Handles the summary screen shown after a professional service is created, with back, repeat and
 * new-request commands. Repeat and new-request both open the project selection dialog and give it
 * a callback. The callback pops this page, then navigates to csProfessionalServiceView with a
 * Duplicate or Create action, the chosen project and the current service type. Duplicate also
 * passes Model.ProfessionalServiceInfo, the same type the ApplyDuplicate methods read.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Core.Models.App.Arguments;
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using XamarinEssentials = Xamarin.Essentials;
using Pelvilix.MVVM.Commands;
using Pelvilix.Enums;
using System;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.UI.ViewModels
{
    public class SummaryProfessionalServiceViewModel : BaseApplicationViewModel<CreateProfessionalServiceArgs>
    {
        #region Constructors
        public SummaryProfessionalServiceViewModel() : base()
        {
            // Each command wraps an async handler so the navigation tasks are awaited.
            PreviousCommand = new AsyncCommand(nameof(PreviousCommand), async () => await OnPreviousCommand());
            RepeatCommand = new AsyncCommand(nameof(RepeatCommand), async () => await OnRepeatCommand());
            NewEJRequestCommand = new AsyncCommand(nameof(NewEJRequestCommand), async () => await OnNewEJRequestCommand());
        }
        #endregion


        #region Commands
        public ICommand PreviousCommand { get; }
        public ICommand RepeatCommand { get; }
        public ICommand NewEJRequestCommand { get; }
        #endregion


        #region Properties
        #endregion


        #region Methods
        private Task OnPreviousCommand()
        {
            return _navigationService.PopAsync(1, false);
        }

        private Task OnRepeatCommand()
        {
            // OnDuplicate is the dialog callback, and the current Model.Project is passed along to
            // the dialog.
            return _projectServices.ShowProjectSelectionDialog(OnDuplicate, string.Empty, _translateExtensionService.Translate("assignment_modal.assign"), enOpeningProjectDialogMode.CreateProfessionalService, Model.Project);
        }

        private Task OnNewEJRequestCommand()
        {
            return _projectServices.ShowProjectSelectionDialog(OnCreate, string.Empty, _translateExtensionService.Translate("assignment_modal.assign"), enOpeningProjectDialogMode.CreateProfessionalService, Model.Project);
        }

        /// <summary>
        /// Expects arg to be a Tuple&lt;bool, object&gt; whose Item2 is the chosen Project. Any
        /// other arg type makes the Item2 access throw, and a non-Project Item2 leaves the project
        /// null.
        /// </summary>
        private async Task OnCreate(object arg)
        {
            // This page is popped before navigating, so the new form is not opened on top of the
            // summary.
            await _navigationService.PopAsync(1, true);
            await _navigationService.Navigate("csProfessionalServiceView", new CreateProfessionalServiceArgs(Pelvilix.Enums.enAction.Create, Model.ProfessionalServiceType, (arg as Tuple<bool, object>).Item2 as Project), true);
        }

        private async Task OnDuplicate(object arg)
        {
            await _navigationService.PopAsync(1, true);
            // Unlike OnCreate, this passes Model.ProfessionalServiceInfo so the new form can be
            // filled from the current service.
            await _navigationService.Navigate("csProfessionalServiceView", new CreateProfessionalServiceArgs(Pelvilix.Enums.enAction.Duplicate, Model.ProfessionalServiceType, (arg as Tuple<bool, object>).Item2 as Project, Model.ProfessionalServiceInfo), true);
        }
        #endregion
    }
}
