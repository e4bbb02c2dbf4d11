/*
 * The constructor builds the row's text from the model and runs FillStatusAndActions. It then
 * loads comments in the background through InitializeComments, which replaces base.Model with the
 * copy the comments service returns and sets the unread count. CommandExecutedProtected listens on
 * the command bus and refreshes the row only when the incoming service has the same ID. The four
 * commands either navigate to the documents/comments page or the review page with base.Model, or
 * ask the service to resend the request. IsBusy is shared by the sync check, the comment load and
 * the open-API update, and it covers the load while it runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;
using VelvaVan.Standard.Models.Web.Responses;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Models.Contracts;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// List-row view model for one professional service request: derives title, description, status
    /// text, row width and which actions (duplicate, resend, revise, copy, comments) the row shows
    /// from the model in the constructor, and again when PRO_SERVICE_EDITED or PRO_SERVICE_DUPLICATED
    /// brings a new copy of it.
    /// </summary>
    public class ProfessionalServiceViewModelItem : BaseApplicationViewModelItem<ProfessionalServiceInfo>
    {
        private string _CreatedBy;

        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                Action afterChangeAction = null;
                Func<string, string, bool> comparer = null;
                this.SetProperty<string>(ref this._CreatedBy, value, "CreatedBy", afterChangeAction, comparer);
            }
        }

        private VelvaVan.Standard.Models.App.Enums.enProfessionalServiceStatus _Status;

        public VelvaVan.Standard.Models.App.Enums.enProfessionalServiceStatus Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                Action afterChangeAction = null;
                Func<VelvaVan.Standard.Models.App.Enums.enProfessionalServiceStatus, VelvaVan.Standard.Models.App.Enums.enProfessionalServiceStatus, bool> comparer = null;
                this.SetProperty<VelvaVan.Standard.Models.App.Enums.enProfessionalServiceStatus>(ref this._Status, value, "Status", afterChangeAction, comparer);
            }
        }

        private string _StatusText;

        public string StatusText
        {
            get
            {
                return this._StatusText;
            }
            set
            {
                Action afterChangeAction = null;
                Func<string, string, bool> comparer = null;
                this.SetProperty<string>(ref this._StatusText, value, "StatusText", afterChangeAction, comparer);
            }
        }

        /// <summary>
        /// Set to -1 in the constructor, a value no real count takes, so the row can tell that no
        /// count has been loaded yet.
        /// </summary>
        private int _newCommentsCount;

        public int NewCommentsCount
        {
            get
            {
                return this._newCommentsCount;
            }
            set
            {
                // Runs after each change. The badge shows only when the row is visible and the
                // count is positive. The left margin is 20 for two-digit counts (over 9) and 24
                // otherwise. The top margin is 6 when the duplicate action is shown and 1 when it
                // is not. For example, 12 new comments with duplicate visible gives Thickness(20,
                // 6, 0, 0). IsDuplicateVisible is read here, so it must be set before the count.
                Action afterChangeAction = delegate () {
                    this.IsAnyComments = (this.IsVisible && value > 0);
                    this.CommentsCountMargin = ((this.NewCommentsCount > 9) ? new Thickness(20.0, this.IsDuplicateVisible ? 6.0 : 1.0, 0.0, 0.0) : new Thickness(24.0, this.IsDuplicateVisible ? 6.0 : 1.0, 0.0, 0.0));
                    // NewCommentsDisplayed has no field of its own, so bindings learn of its
                    // change only through this call.
                    this.RaisePropertyChanged("NewCommentsDisplayed");
                };
                Func<int, int, bool> comparer = null;
                this.SetProperty<int>(ref this._newCommentsCount, value, "NewCommentsCount", afterChangeAction, comparer);
            }
        }

        /// <summary>
        /// The badge text comes from the comments service for the current count, so the formatting
        /// of large counts is decided there.
        /// </summary>
        public string NewCommentsDisplayed
        {
            get
            {
                return this._commentsService.GetDisplayedNumberIndicatorValue(this.NewCommentsCount);
            }
        }

        private bool _IsAnyComments;

        public bool IsAnyComments
        {
            get
            {
                return this._IsAnyComments;
            }
            set
            {
                Action afterChangeAction = null;
                Func<bool, bool, bool> comparer = null;
                this.SetProperty<bool>(ref this._IsAnyComments, value, "IsAnyComments", afterChangeAction, comparer);
            }
        }

        private string _IconName;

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

        private Thickness _CommentsCountMargin;

        public Thickness CommentsCountMargin
        {
            get
            {
                return this._CommentsCountMargin;
            }
            set
            {
                Action afterChangeAction = null;
                Func<Thickness, Thickness, bool> comparer = null;
                this.SetProperty<Thickness>(ref this._CommentsCountMargin, value, "CommentsCountMargin", afterChangeAction, comparer);
            }
        }

        private bool _IsDuplicateVisible;

        public bool IsDuplicateVisible
        {
            get
            {
                return this._IsDuplicateVisible;
            }
            set
            {
                Action afterChangeAction = null;
                Func<bool, bool, bool> comparer = null;
                this.SetProperty<bool>(ref this._IsDuplicateVisible, value, "IsDuplicateVisible", afterChangeAction, comparer);
            }
        }

        private bool _IsResendVisible;

        public bool IsResendVisible
        {
            get
            {
                return this._IsResendVisible;
            }
            set
            {
                Action afterChangeAction = null;
                Func<bool, bool, bool> comparer = null;
                this.SetProperty<bool>(ref this._IsResendVisible, value, "IsResendVisible", afterChangeAction, comparer);
            }
        }

        private bool _IsCommentsVisible;

        public bool IsCommentsVisible
        {
            get
            {
                return this._IsCommentsVisible;
            }
            set
            {
                Action afterChangeAction = null;
                Func<bool, bool, bool> comparer = null;
                this.SetProperty<bool>(ref this._IsCommentsVisible, value, "IsCommentsVisible", afterChangeAction, comparer);
            }
        }

        private bool _IsReviseVisible;

        public bool IsReviseVisible
        {
            get
            {
                return this._IsReviseVisible;
            }
            set
            {
                Action afterChangeAction = null;
                Func<bool, bool, bool> comparer = null;
                this.SetProperty<bool>(ref this._IsReviseVisible, value, "IsReviseVisible", afterChangeAction, comparer);
            }
        }

        private bool _IsCopyVisible;

        public bool IsCopyVisible
        {
            get
            {
                return this._IsCopyVisible;
            }
            set
            {
                Action afterChangeAction = null;
                Func<bool, bool, bool> comparer = null;
                this.SetProperty<bool>(ref this._IsCopyVisible, value, "IsCopyVisible", afterChangeAction, comparer);
            }
        }

        public ProfessionalServiceViewModelItem(ProfessionalServiceInfo model) : base(model)
        {
            // Written to the field directly, so no after-change action runs during construction.
            this._newCommentsCount = -1;
            base.Title = model.GetProfessionalServiceTypeTranslation();
            base.SubTitle = model.TicketName;
            base.SubDescription = model.ReadableTicketIDString;
            string requesterLabel = model.RequesterLabel ?? "";
            // The month name follows the culture of the current user's language. CultureInfo
            // throws if that culture name is unknown.
            string created = model.CreatedAt.ToString("dd MMM yyyy", new CultureInfo(this._userService.CurrentUser.Language));
            // Produces "<created label>: <date> <by label> <requester>". A null requester label
            // becomes empty, so the line then ends after the "by" label.
            base.Description = string.Format("{0}{1} {2} {3} {4}", new object[]
            {
                this._translateExtensionService.Translate("solution.created", false, false),
                ':',
                created,
                this._translateExtensionService.Translate("solution.by", false, false),
                requesterLabel
            });
            this.FillStatusAndActions(model);
            // A row whose service is being synchronised starts busy and skips the comment load
            // below.
            base.IsBusy = this._synchronizationService.IsItemBeingInSynchronization(model);
            // Comments are fetched only for rows that may show them and that are not mid-sync.
            if (base.IsVisible && !base.IsBusy)
            {
                // A constructor cannot await, so the load is fired and left. InitializeComments
                // catches its own exceptions and clears IsBusy in its finally block.
                Task task = this.InitializeComments();
                bool continueOnCapturedContext = false;
                Action<Exception> handleException = null;
                task.SafeFireAndForget(ref continueOnCapturedContext, ref handleException);
            }
            this.IconName = this._professionalService.GetIconNameByProfessionalServiceType(model.ProfessionalServiceType);
        }

        public IAsyncCommand OpenCommentsCommand
        {
            get
            {
                // Each read of the property builds a new command instance.
                return new AsyncCommand("OpenCommentsCommand", new Func<Task>(this.OnOpenCommentsCommand), null, null, false);
            }
        }

        public IAsyncCommand OpenDocumenstCommand
        {
            get
            {
                return new AsyncCommand("OpenDocumenstCommand", new Func<Task>(this.OnOpenDocumenstCommand), null, null, false);
            }
        }

        public ICommand ShowReviewCommand
        {
            get
            {
                return new AsyncCommand("ShowReviewCommand", new Func<Task>(this.OnShowReviewCommand), null, null, false);
            }
        }

        public ICommand ResendCommand
        {
            get
            {
                return new AsyncCommand("ResendCommand", new Func<Task>(this.OnResendCommand), null, null, false);
            }
        }

        private Task OnOpenCommentsCommand()
        {
            // This command and OpenDocumenstCommand open the same page; they differ only in the
            // tuple's flag, false here and true there.
            return this._navigationService.Navigate("csDocumentsCommentsView", new Tuple<ProfessionalServiceInfo, bool>(base.Model, false), true);
        }

        private Task OnOpenDocumenstCommand()
        {
            return this._navigationService.Navigate("csDocumentsCommentsView", new Tuple<ProfessionalServiceInfo, bool>(base.Model, true), true);
        }

        /// <summary>
        /// Status text, row width and the action flags, all from the model's status, type and
        /// project; base.Model must already be this model.
        /// </summary>
        private void FillStatusAndActions(ProfessionalServiceInfo model)
        {
            // The status is read from base.Model rather than the parameter, and
            // SetWidthPercentByStatus reads base.Model too, hence the precondition.
            this.Status = base.Model.Status;
            this.StatusText = this.GetStatusTranslation(model.Status);
            this.SetWidthPercentByStatus();
            // Every flag below except IsCopyVisible depends on this gate.
            base.IsVisible = model.IsCommentsAndDocumentsCanBeWatch();
            // EJ can be duplicated in any status. CurtainWall can be duplicated only when Complete
            // or Received. For example, a visible CurtainWall row that is InProgress gets false.
            this.IsDuplicateVisible = (base.IsVisible && (model.ProfessionalServiceType == enProfessionalServicesType.EJ || (model.ProfessionalServiceType == enProfessionalServicesType.CurtainWall && (model.Status == enProfessionalServiceStatus.Complete || model.Status == enProfessionalServiceStatus.Received))));
            // Resend is offered only after an ExternalError, and only for EJ, CurtainWall and LBS.
            this.IsResendVisible = (base.IsVisible && (model.ProfessionalServiceType == enProfessionalServicesType.EJ || model.ProfessionalServiceType == enProfessionalServicesType.CurtainWall || model.ProfessionalServiceType == enProfessionalServicesType.LBS) && model.Status == enProfessionalServiceStatus.ExternalError);
            bool isReviseVisible;
            // Revise needs duplicate visibility and Complete status. It also needs either no
            // project or a project in editing mode.
            if (this.IsDuplicateVisible && model.Status == enProfessionalServiceStatus.Complete)
            {
                Project projectInstance = model.ProjectInstance;
                isReviseVisible = (projectInstance == null || projectInstance.Editing);
            }
            else
            {
                isReviseVisible = false;
            }
            this.IsReviseVisible = isReviseVisible;
            bool isCopyVisible;
            // A completed EJ can always be copied. A service that is not complete can be copied
            // only when there is no project or the project is in editing mode. Any other completed
            // type cannot be copied.
            if (model.Status == enProfessionalServiceStatus.Complete && model.ProfessionalServiceType == enProfessionalServicesType.EJ)
            {
                isCopyVisible = true;
            }
            else if (model.Status != enProfessionalServiceStatus.Complete)
            {
                Project projectInstance2 = model.ProjectInstance;
                isCopyVisible = (projectInstance2 == null || projectInstance2.Editing);
            }
            else
            {
                isCopyVisible = false;
            }
            this.IsCopyVisible = isCopyVisible;
            // Comments and duplicate are never both shown on the same row.
            this.IsCommentsVisible = (!this.IsDuplicateVisible && model.IsCommentsAndDocumentsCanBeWatch());
        }

        private Task OnShowReviewCommand()
        {
            return this._navigationService.Navigate("csReviewPage", new Tuple<ProfessionalServiceInfo, bool>(base.Model, true), true);
        }

        /// <summary>
        /// On success, copies only the status and status colour into the model and then broadcasts
        /// PRO_SERVICE_EDITED, so every row holding this ID reloads from it, status text and
        /// action flags included.
        /// </summary>
        private async Task OnResendCommand()
        {
            // The service takes the ID as a string. The model is left unchanged when the call
            // fails.
            Response<ProfesionalServiceGetResponse> response = await this._professionalService.ResendProfService(base.Model.ID.ToString());
            if (response.IsSuccess)
            {
                base.Model.Status = response.Model.Status;
                base.Model.StatusColor = response.Model.StatusColor;
                // Only Status and StatusColor are copied from the response; every other field of
                // the model is kept as it was.
                this._essentialsService.ExecuteInMainThread(delegate
                {
                    // Raised on the main thread. This row also receives the command and runs
                    // FillStatusAndActions again through CommandExecutedProtected.
                    Pelvilix.Services.DependencyService.Instance.Get<ICommandsBus<enCustomCommand>>(Pelvilix.Enums.enDependencyFetchTarget.GlobalInstance, null).RaiseCommand(enCustomCommand.PRO_SERVICE_EDITED, base.Model);
                });
            }
            else
            {
                this._essentialsService.ExecuteInMainThread(delegate
                {
                    // On failure a translated error alert is shown and the row keeps its old
                    // status.
                    Pelvilix.Services.DependencyService.Instance.Get<ICommandsBus<enCustomCommand>>(Pelvilix.Enums.enDependencyFetchTarget.GlobalInstance, null).RaiseCommand(Pelvilix.Enums.enCommand.DisplayErrorAlert, Pelvilix.Services.DependencyService.Instance.Get<ITranslateExtensionService>(Pelvilix.Enums.enDependencyFetchTarget.GlobalInstance, null).Translate("ej.markdown.External Error", false, false));
                });
            }
        }

        private void SetWidthPercentByStatus()
        {
            double widthPercent;
            // Each fraction sizes the status area relative to the screen width, and Italian gets
            // wider values for some statuses. Statuses without a case here, such as Archived, fall
            // back to 0.2.
            switch (base.Model.Status)
            {
                case enProfessionalServiceStatus.Cancelled:
                    widthPercent = 0.2;
                    break;
                case enProfessionalServiceStatus.Complete:
                    widthPercent = (this._settingsService.UserLanguage == Pelvilix.Enums.enLanguage.Italian ? 0.21 : 0.2);
                    break;
                case enProfessionalServiceStatus.Draft:
                    widthPercent = 0.14;
                    break;
                case enProfessionalServiceStatus.InfoNeeded:
                    widthPercent = (this._settingsService.UserLanguage == Pelvilix.Enums.enLanguage.Italian ? 0.34 : 0.23);
                    break;
                case enProfessionalServiceStatus.ExternalError:
                    widthPercent = (this._settingsService.UserLanguage == Pelvilix.Enums.enLanguage.Italian ? 0.34 : 0.23);
                    break;
                case enProfessionalServiceStatus.Initial:
                    widthPercent = 0.16;
                    break;
                case enProfessionalServiceStatus.InitialRequest:
                    widthPercent = 0.2;
                    break;
                case enProfessionalServiceStatus.InProgress:
                    widthPercent = (this._settingsService.UserLanguage == Pelvilix.Enums.enLanguage.Italian ? 0.26 : 0.22);
                    break;
                case enProfessionalServiceStatus.NOT_ASSIGNED:
                    widthPercent = 0.14;
                    break;
                case enProfessionalServiceStatus.REVIEW_NEEDED:
                    widthPercent = 0.25;
                    break;
                case enProfessionalServiceStatus.Received:
                    widthPercent = (this._settingsService.UserLanguage == Pelvilix.Enums.enLanguage.Italian ? 0.22 : 0.2);
                    break;
                default:
                    widthPercent = 0.2;
                    break;
            }
            double val = widthPercent;
            // On tablets the fraction is scaled by 0.42. For example, InProgress in Italian gives
            // 0.26 × 0.42 = 0.1092.
            base.WidthPercentOfScreen = ((Device.Idiom == TargetIdiom.Tablet) ? (val * 0.42) : val);
        }

        private async Task InitializeComments()
        {
            // Keeps the row busy while comments load.
            base.IsBusy = true;
            try
            {
                // Item3 is a refreshed copy of the service and Item2 is the unread count. The
                // model is replaced before the count is set.
                Tuple<IList<Comment>, int, ProfessionalServiceInfo> comments = await this._commentsService.GetCommentsByDiscussionID(base.Model, true);
                base.Model = comments.Item3;
                this.NewCommentsCount = comments.Item2;
            }
            catch (Exception exception)
            {
                // A failed load is logged and shown as an exception alert; the count stays at its
                // previous value, -1 if nothing loaded yet.
                LogService.Log(exception, "", "InitializeComments");
                this._commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.DisplayExceptionAlert, exception.Message);
            }
            finally
            {
                base.IsBusy = false;
            }
        }

        private string GetStatusTranslation(enProfessionalServiceStatus status)
        {
            string translation;
            // NOT_ASSIGNED, REVIEW_NEEDED and any other status without a case give an empty
            // string. ExternalError uses a key outside the "project_page.tickets.state.ej" group.
            switch (status)
            {
                case enProfessionalServiceStatus.Initial:
                    translation = this._translateExtensionService.Translate("project_page.tickets.state.ej.Initial", false, false);
                    break;
                case enProfessionalServiceStatus.Draft:
                    translation = this._translateExtensionService.Translate("project_page.tickets.state.ej.Draft", false, false);
                    break;
                case enProfessionalServiceStatus.Cancelled:
                    translation = this._translateExtensionService.Translate("project_page.tickets.state.ej.Cancelled", false, false);
                    break;
                case enProfessionalServiceStatus.Received:
                    translation = this._translateExtensionService.Translate("project_page.tickets.state.ej.Received", false, false);
                    break;
                case enProfessionalServiceStatus.Archived:
                    translation = this._translateExtensionService.Translate("project_page.tickets.state.ej.Archived", false, false);
                    break;
                case enProfessionalServiceStatus.InProgress:
                    translation = this._translateExtensionService.Translate("project_page.tickets.state.ej.In Progress", false, false);
                    break;
                case enProfessionalServiceStatus.Complete:
                    translation = this._translateExtensionService.Translate("project_page.tickets.state.ej.Complete", false, false);
                    break;
                case enProfessionalServiceStatus.ExternalError:
                    translation = this._translateExtensionService.Translate("ej.state.External Error", false, false);
                    break;
                case enProfessionalServiceStatus.InfoNeeded:
                    translation = this._translateExtensionService.Translate("project_page.tickets.state.ej.Info Needed", false, false);
                    break;
                case enProfessionalServiceStatus.InitialRequest:
                    translation = this._translateExtensionService.Translate("project_page.tickets.state.ej.Initial Request", false, false);
                    break;
                default:
                    translation = string.Empty;
                    break;
            }
            return translation;
        }

        protected override void CommandExecutedProtected(Pelvilix.Enums.enCommand command, enCustomCommand customCommand, object param)
        {
            // The base handling runs first, whatever the command.
            base.CommandExecutedProtected(command, customCommand, param);
            ProfessionalServiceInfo professionalServiceInfo = param as ProfessionalServiceInfo;
            // Commands carrying another service, or no ProfessionalServiceInfo at all, leave this
            // row untouched.
            if (professionalServiceInfo != null && base.Model.ID == professionalServiceInfo.ID)
            {
                switch (customCommand)
                {
                    case enCustomCommand.EDIT_PRO_SERVICE_STATUS_UPDATED:
                    case enCustomCommand.CommentsMarkedAsRead:
                        // A status update from the edit screen, or the comments read, resets the
                        // new-comment badge to zero.
                        this.NewCommentsCount = 0;
                        break;
                    case enCustomCommand.PRO_SERVICE_DUPLICATED:
                    // The model is replaced and the flags are recomputed before the count is set.
                    // This way the count's after-change action reads the new IsDuplicateVisible
                    // when it picks the badge margin.
                    case enCustomCommand.PRO_SERVICE_EDITED:
                        {
                            base.Model = professionalServiceInfo;
                            this.FillStatusAndActions(professionalServiceInfo);
                            this.NewCommentsCount = professionalServiceInfo.NewCommentsCount;
                            break;
                        }
                }
                // Checked inside the ID match, so param must be a ProfessionalServiceInfo for this
                // row. Its ICacheable key must also equal the row's ID.
                if (command == Pelvilix.Enums.enCommand.ProServiceOpenApi)
                {
                    ICacheable cacheableItem = param as ICacheable;
                    if (cacheableItem != null && cacheableItem.Key == base.Model.ID)
                    {
                        base.Model = professionalServiceInfo;
                        this.NewCommentsCount = professionalServiceInfo.NewCommentsCount;
                        // Clears the busy state, such as the one the constructor sets for a row
                        // being synchronised.
                        base.IsBusy = false;
                    }
                }
            }
        }
    }
}
