/*
 * The review page for one professional service, built on the comments view. The constructor
 * creates the ReviewViewModel that draws the review content. FillData loads the service through
 * the base class without comments, then passes the loaded service, its application type and the
 * review-page flag to that view model. Navigation without a model returns to the previous page
 * with an alert. Marking comments as read is replaced by a no-op.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;
using VelvaVan.Standard.Models.Web.Requests;
using VelvaVan.Standard.Models.Web.Responses;
using VelvaVan.Services.Contracts;
using Xamarin.Forms;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;


namespace VelvaVan.UI.ViewModels
{
    public class ReviewPageViewModel : CommentsViewViewModel
    {
        private string _IconName;

        /// <summary>
        /// Null until the service is loaded. It is computed, so FillData raises its change itself.
        /// </summary>
        public string TicketName => ProfessionalService?.ProfessionalServiceInfo?.TicketName;

        public ReviewViewModel ReviewScreenVm { get; }

        public string IconName
        {
            get
            {
                return this._IconName;
            }

            set
            {
                Action afterChangeAction = null;
                Func<string, string, bool> comparer = null;
                this.SetProperty<string>(ref this._IconName, value, "IconName", afterChangeAction, comparer);
            }
        }

        public ReviewPageViewModel(IDataService dataService)
        {
            ReviewScreenVm = new ReviewViewModel(dataService);
        }

        public ICommand OpenCommentsCommand => new AsyncCommand("OpenCommentsCommand", OnOpenCommentsCommand);

        public ICommand OpenDocumentsCommand => new AsyncCommand("OpenDocumentsCommand", OnOpenDocumentsCommand);

        private Task OnOpenCommentsCommand()
        {
            // Both commands send the same model and differ only in the tuple's flag.
            return this._navigationService.Navigate("csDocumentsCommentsView", new Tuple<ProfessionalServiceInfo, bool>(this._profServiceModel, false), true);
        }

        private Task OnOpenDocumentsCommand()
        {
            return this._navigationService.Navigate("csDocumentsCommentsView", new Tuple<ProfessionalServiceInfo, bool>(this._profServiceModel, true), true);
        }

        protected override async Task FillData(bool isLoadComments = true, bool isExecuteWithOperationUnit = true)
        {
            try
            {
                // Comments are never loaded here, whatever isLoadComments says; the other argument
                // is passed on as given.
                await base.FillData(false, isExecuteWithOperationUnit);

                this.IconName = this._professionalService.GetIconNameByProfessionalServiceType(this.ProfessionalService.ProfessionalServiceInfo.ProfessionalServiceType);

                this.ReviewScreenVm.ApplicationType = this.ProfessionalService.ProfessionalServiceInfo.enApplicationType;
                // The review view model gets the service loaded by the base class, so it must come
                // after the await above.
                this.ReviewScreenVm.ProfessionalService = this.ProfessionalService;
                this.ReviewScreenVm.IsReveiewPage = true;

                this.RaisePropertyChanged(nameof(TicketName));
            }
            catch (Exception exception)
            {
                // A failure is only logged, with no alert. Any steps after the failing one, such
                // as the TicketName refresh, do not run.
                LogService.Log(exception, "", "FillData");
            }
        }

        protected override async Task OnNavigatedProtectedWithModel(Tuple<ProfessionalServiceInfo, bool> p)
        {
            // Without a model the page is popped and an error alert is shown, and the base
            // navigation handling is skipped.
            if (this.Model == null)
            {
                await this._navigationService.PopAsync();
                this._commandsBus.RaiseCommand(enCommand.DisplayErrorAlert, this._translateExtensionService.Translate("csProfessionalServiceCanNotBeOpened"));
                return;
            }
            this._commandsBus.RaiseCommand(enCommand.HideKeyboard, null);
            await base.OnNavigatedProtectedWithModel(p);
        }

        /// <summary>
        /// Overrides the base step with a no-op, so opening this page does not mark comments as
        /// read.
        /// </summary>
        protected override Task MarkCommentsAsWasRead(ProfessionalServiceInfo professionalServiceInfo)
        {
            return Task.CompletedTask;
        }
    }
}
