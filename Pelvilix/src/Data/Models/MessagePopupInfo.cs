namespace Pelvilix.Data.Models
{
    /// <summary>
    /// A popup that shows a message.
    /// </summary>
    public class MessagePopupInfo : PopupInfo
    {
        public string Message { get; set; }

        public bool IsTitleVisible { get; set; } = true;

        public bool IsNeedPadding { get; set; }
    }
}
