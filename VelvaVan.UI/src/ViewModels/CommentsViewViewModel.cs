/*
 * Drives the comment thread of one professional service. Navigation stores the service, copies its
 * permissions and calls FillData. FillData calls FillItems, which rebuilds a flat list of day
 * headers and comments, scrolls to the end and marks unread comments as read. FillData also starts
 * a background fetch and rebuilds the list again if the comment count has changed. Sending appends
 * the new comment to the list in place. Commands from the shared bus for the same service ID reset
 * the new-comment counter or swap in a new model.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using System.Globalization;
using System.Linq;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Extensions;
using System;
using Pelvilix.Data.Models;
using Pelvilix.Data.Extensions;
using VelvaVan.UI.Views;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Enums;
using VelvaVan.Standard.Models.App.Entities.Bases;
using Pelvilix.Services;

namespace VelvaVan.UI.ViewModels
{
    public class CommentsViewViewModel : BaseApplicationViewModel<Tuple<ProfessionalServiceInfo, bool>, ICommentsView>
    {
        protected ProfessionalServiceInfo _profServiceModel;
        private CultureInfo _currentUserCultureInfo;

        public ObservableCollection<CommentViewModelItem> Items
        {
            get => _Items;
            set { SetProperty(ref _Items, value); }
        }

        public string Message
        {
            get => _Message;
            set { SetProperty(ref _Message, value); }
        }

        public bool IsCommentsAndDocumentsCanBeSent
        {
            get => _IsCommentsAndDocumentsCanBeSent;
            set { SetProperty(ref _IsCommentsAndDocumentsCanBeSent, value); }
        }

        /// <summary>
        /// The change callback keeps IsAnyComments and the displayed badge text in step with the
        /// count.
        /// </summary>
        public int NewCommentsCount
        {
            get => _newCommentsCount;
            set
            {
                SetProperty(ref _newCommentsCount, value,
                    () =>
                    {
                        // A badge shows only when comments may be watched and the count is
                        // positive, so 0 or the initial -1 hides it.
                        IsAnyComments = IsCommentsAndDocumentsCanBeWatch && value > 0;
                        RaisePropertyChanged(nameof(NewCommentsDisplayed));
                    });
            }
        }

        public string NewCommentsDisplayed => _commentsService.GetDisplayedNumberIndicatorValue(NewCommentsCount);

        public bool IsAnyComments
        {
            get => _IsAnyComments;
            set { SetProperty(ref _IsAnyComments, value); }
        }

        public bool IsCommentsAndDocumentsCanBeWatch
        {
            get => _IsCommentsAndDocumentsCanBeWatch;
            set { SetProperty(ref _IsCommentsAndDocumentsCanBeWatch, value); }
        }

        public ProfessionalServiceBase ProfessionalService
        {
            get => _ProfessionalService;
            set
            {
                // Assigning through this setter starts a full list rebuild that is not awaited.
                // FillData writes the backing field directly, so it does not start this rebuild.
                SetProperty(ref _ProfessionalService, value,
                    () =>
                    {
#pragma warning disable CS4014
                        // Errors in FillItems are caught and logged inside FillItems, so
                        // fire-and-forget does not drop them silently.
                        FillItems(true).SafeFireAndForget();
#pragma warning restore CS4014
                    });
            }
        }

        /// <summary>
        /// This one popup is shared by both send failure paths: a false result and an exception.
        /// </summary>
        private MessagePopupInfo _messagePopupInfo = new MessagePopupInfo()
        {
            Title = "details.error.title".Translate(),
            Message = string.Format("details.error.message".Translate(), "details.error.argument_comment".Translate()),
            OkText = "csOK".Translate()
        };
        private ObservableCollection<CommentViewModelItem> _Items = new ObservableCollection<CommentViewModelItem>();

        public CommentsViewViewModel() : base()
        {
            // The culture is captured once, and OnSendCommand uses it to compare today's date with
            // the last day header.
            _currentUserCultureInfo = new CultureInfo(_userService.CurrentUser.Language);
            SendCommand = new AsyncCommand(nameof(SendCommand), OnSendCommand);
        }

        # region Commands and CommandsMethods

        public ICommand SendCommand { get; private set; }

        private async Task OnSendCommand()
        {
            // Blank or whitespace-only text returns before IsBusy is set, so nothing is sent.
            if (string.IsNullOrWhiteSpace(Message))
            {
                return;
            }

            IsBusy = true;

            try
            {
                // Item1 is the success flag and Item2 is the updated service model holding the new
                // comment.
                var sendModel = await _commentsService.SendComment(Message, _profServiceModel);

                if (sendModel.Item1)
                {
                    _profServiceModel = sendModel.Item2;

                    var lastCommentDayItem = Items.LastOrDefault(x => x is CommentDayViewModelItem) as CommentDayViewModelItem;
                    // The comparison is on text, so it works only while the date format and
                    // culture here match CommentDayViewModelItem. A new header is added when there
                    // is no header yet or the last one is for another day.
                    if (lastCommentDayItem == null || lastCommentDayItem.Title != DateTime.Now.ToString("dddd, dd MMMM yyyy", _currentUserCultureInfo))
                    {
                        // The newest comment by CreatedAt is taken as the one just sent. Last
                        // throws on an empty collection, and the catch below turns that into the
                        // error popup.
                        Items.Add(new CommentDayViewModelItem(_profServiceModel.CommentsObjects.OrderBy(x => x.CreatedAt).Last()));
                    }

                    Items.Add(new CommentViewModelItem(_profServiceModel.CommentsObjects.OrderBy(x => x.CreatedAt).Last()));

                    await View.ScrollToIndex(Items.LastOrDefault(), false);

                    // The input is cleared only on success, so text that failed to send stays in
                    // place for a retry.
                    Message = string.Empty;
                }
                else
                {
                    _commandsBus.RaiseCommand(enCommand.DisplayMessage, _messagePopupInfo);
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
                _commandsBus.RaiseCommand(enCommand.DisplayMessage, _messagePopupInfo);
            }
            finally
            {
                IsBusy = false;
            }
        }

        # endregion

        # region Methods

        /// <summary>
        /// Builds the list into a fresh collection and assigns it once, so the bound view receives
        /// one replacement rather than one change per row.
        /// </summary>
        private async Task FillItems(bool isExecuteWithOperationUnit = true)
        {
            try
            {
                // The permission check reads the navigation model, not _profServiceModel.
                if (!Model.Item1.IsCommentsAndDocumentsCanBeWatch())
                {
                    return;
                }

                if (isExecuteWithOperationUnit)
                {
                    await StartOperationUnit();
                }

                var items = new ObservableCollection<CommentViewModelItem>();

                // Groups by the date part of the stored CreatedAt. Two comments on day A and one
                // on day B give: header A, comment, comment, header B, comment.
                var groupedByDayComments = _profServiceModel.CommentsObjects.OrderBy(x => x.CreatedAt).GroupBy(x => x.CreatedAt.Date);
                foreach (var comments in groupedByDayComments)
                {
                    // Each header is built from the earliest comment of its day.
                    items.Add(new CommentDayViewModelItem(comments.First()));

                    foreach (var comment in comments)
                    {
                        items.Add(new CommentViewModelItem(comment));
                    }
                }

                Items = items;

                if (Items.Any())
                {
                    // View can be null, so scrolling is skipped, but marking comments as read
                    // still runs.
                    if (View != null)
                    {
                        await View.ScrollToIndex(Items.LastOrDefault(), false);
                    }

                    await MarkCommentsAsWasRead(_profServiceModel);
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
                _commandsBus.RaiseCommand(enCommand.RaiseError, ex.Message);
            }
            finally
            {
                if (isExecuteWithOperationUnit)
                {
                    FinishOperationUnit();
                }
            }
        }

        /// <summary>
        /// A refresh reloads the comments without an operation unit and does nothing when comments
        /// may not be watched.
        /// </summary>
        protected override Task RefreshProtectedAsync()
        {
            if (!_profServiceModel.IsCommentsAndDocumentsCanBeWatch())
            {
                return Task.CompletedTask;
            }

            return FillData(true, false);
        }

        #endregion

        # region ImplementationMethods

        protected virtual Task MarkCommentsAsWasRead(ProfessionalServiceInfo p)
        {
            // Only comments not yet read are passed to the service, together with their service.
            return _commentsService.MarkCommentsAsWasRead(p.CommentsObjects.Where(x => !x.WasRead).ToList(), p);
        }

        protected virtual async Task FillData(bool isLoadComments = true, bool isExecuteWithOperationUnit = true)
        {
            try
            {
                // Writes the backing field to avoid the reload that the ProfessionalService setter
                // would start. FillItems below does the loading instead.
                _ProfessionalService = Model.Item1.ProfessionalServiceBaseObject;
                _profServiceModel = Model.Item1;
                IsCommentsAndDocumentsCanBeWatch = _profServiceModel.IsCommentsAndDocumentsCanBeWatch();

                if (isLoadComments)
                {
                    await FillItems(isExecuteWithOperationUnit);
                }

                if (IsCommentsAndDocumentsCanBeWatch)
                {
                    NewCommentsCount = _profServiceModel.NewCommentsCount;

                    if (isLoadComments)
                    {
                        // The count is captured before the background fetch, so the continuation
                        // can tell whether the server returned a different number of comments.
                        var filledCommentsCount = _profServiceModel.CommentsObjects.Count();
                        _commentsService.GetCommentsByDiscussionID(_profServiceModel, false).ContinueWith(async x =>
                        {
                            try
                            {
                                // Result rethrows if the fetch faulted, and the catch below only
                                // logs it.
                                var result = x.Result;
                                // A rebuild is needed only when the second element is positive and
                                // the comment count differs from the captured one.
                                if (result.Item2 > 0 && result.Item3.CommentsObjects.Count() != filledCommentsCount)
                                {
                                    // The loop body ends with break, so it runs exactly once,
                                    // after a one-second delay.
                                    while (true)
                                    {
                                        await Task.Delay(TimeSpan.FromSeconds(1));

                                        // The fetched model replaces the current one, while the
                                        // professional service object is read again from the
                                        // navigation model.
                                        _profServiceModel = result.Item3;
                                        _ProfessionalService = Model.Item1.ProfessionalServiceBaseObject;
                                        NewCommentsCount = _profServiceModel.NewCommentsCount;
                                        // The continuation does not necessarily run on the main
                                        // thread, so the rebuild of the bound Items collection is
                                        // marshalled there.
                                        await _essentialsService.ExecuteInMainThread(async () => { await FillItems(isExecuteWithOperationUnit); });

                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogService.Log(ex);
                            }
                        }).SafeFireAndForget();
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
                _commandsBus.RaiseCommand(enCommand.RaiseError, ex.Message);
            }
        }

        protected override async Task OnNavigatedProtectedWithModel(Tuple<ProfessionalServiceInfo, bool> p)
        {
            IsBusy = true;

            try
            {
                // FillData runs with both flags true, so comments load inside an operation unit
                // and the background fetch is started.
                await base.OnNavigatedProtectedWithModel(p);

                _profServiceModel = p.Item1;

                IsCommentsAndDocumentsCanBeSent = p.Item1.IsCommentsAndDocumentsCanBeSent;

                await FillData(true, true);
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
                _commandsBus.RaiseCommand(enCommand.RaiseError, ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            base.CommandExecutedProtected(command, customCommand, param);

            var p = param as ProfessionalServiceInfo;

            // Only bus messages carrying a ProfessionalServiceInfo with the same entity ID as the
            // current one are handled.
            if (p != null && _profServiceModel != null && ((BaseEntity)_profServiceModel).ID == ((BaseEntity)p).ID)
            {
                switch (customCommand)
                {
                    case enCustomCommand.DiscussionTouched:
                    case enCustomCommand.CommentsMarkedAsRead:
                        {
                            // Touching the thread or marking comments as read clears the badge
                            // without reloading.
                            NewCommentsCount = 0;
                            return;
                        }
                    case enCustomCommand.DetailsRefreshed:
                    case enCustomCommand.SafetyCheckTabsClicked:
                        {
                            _profServiceModel = p;
                            // Going through the property setter starts a list rebuild when the
                            // service object changes.
                            ProfessionalService = _profServiceModel.ProfessionalServiceBaseObject;
                            NewCommentsCount = _profServiceModel.NewCommentsCount;
                            break;
                        }
                    default:
                        break;
                }
            }
        }


        # endregion

        #region FieldsAndProperties

        private string _Message;
        private bool _IsAnyComments;
        /// <summary>
        /// The initial value is -1, so the first real count, even 0, counts as a change.
        /// </summary>
        private int _newCommentsCount = -1;
        /// <summary>
        /// Sending is allowed by default until navigation copies the service's own flag.
        /// </summary>
        private bool _IsCommentsAndDocumentsCanBeSent = true;
        private bool _IsCommentsAndDocumentsCanBeWatch;
        private ProfessionalServiceBase _ProfessionalService;

        #endregion
    }
}
