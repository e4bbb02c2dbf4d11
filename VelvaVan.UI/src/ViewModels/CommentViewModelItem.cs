/*
 * Builds the list rows for one comment: the base class takes the comment text as the title and
 * this class adds a 12-hour time, a read flag, an own-comment flag and the sender text. The time
 * is shown in the user's configured time zone, or in the device zone if that setting is null or
 * unknown. The day subclass reuses all of this and then replaces the title with a full date header
 * in the user's language.
 */
using System;
using Xamarin.Forms;
using Pelvilix.MVVM.ViewModels;
using VelvaVan.Standard.Models.App.Entities;
using System.Globalization;

namespace VelvaVan.UI.ViewModels
{
    public class CommentViewModelItem : BaseApplicationViewModelItem<Comment>
    {
        private bool _WasRead;
        private bool _MyComment;
        private string _Sender;

        public bool WasRead { get => _WasRead; set { SetProperty(ref _WasRead, value); } }
        public bool MyComment { get => _MyComment; set { SetProperty(ref _MyComment, value); } }
        public string Sender { get => _Sender; set { SetProperty(ref _Sender, value); } }

        public CommentViewModelItem(Comment model) : base(model)
        {
            TimeZoneInfo userTimeZone;
            try
            {
                userTimeZone = _userService.CurrentUser.UserSettingsInstance.TimeZone == null ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(_userService.CurrentUser.UserSettingsInstance.TimeZone);
            }
            catch (TimeZoneNotFoundException) { userTimeZone = TimeZoneInfo.Local; }

            // The timestamp is first made local, then moved into the chosen zone, so a zone ID
            // from settings changes the displayed hour.
            var dateTime = TimeZoneInfo.ConvertTime(model.CreatedAt.ToLocalTime(), userTimeZone);

            Title = model.Text;
            // The format gives two-digit 12-hour time plus the current culture's AM/PM designator,
            // so 14:05 shows as 02:05 followed by the PM designator.
            SubTitle = dateTime.ToString(@"hh\:mm tt");

            WasRead = model.WasRead;
            // Marks the comment as the current user's own when its author ID matches the stored
            // user ID.
            MyComment = model.AuthorID == _settingsService.UserID;
            Sender = model.UserDetails;
        }
    }

    public class CommentDayViewModelItem : CommentViewModelItem
    {
        public CommentDayViewModelItem(Comment model) : base(model)
        {
            // Formats CreatedAt as it is stored, not the zone-converted value, so a comment near
            // midnight can carry a header for a different day than its shown time.
            Title = model.CreatedAt.ToString("dddd, dd MMMM yyyy", new CultureInfo(this._userService.CurrentUser.Language));
        }
    }
}
