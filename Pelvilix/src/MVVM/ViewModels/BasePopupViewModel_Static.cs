/*
 * Publishes the names of the popup's title, close, cancel and OK commands and bottom-button
 * visibility as static strings, built with nameof so they follow any rename.
 */
using Pelvilix.Data.Models;
using Pelvilix.Enums;

namespace Pelvilix.MVVM.ViewModels
{
    public partial class BasePopupViewModel
    {
        public static string TitlePropertyName { get; } = nameof(Title);
        public static string CloseCommandPropertyName { get; } = nameof(CloseCommand);
        public static string CancelCommandPropertyName { get; } = nameof(CancelCommand);
        public static string OkCommandPropertyName { get; } = nameof(OkCommand);
        public static string IsVisibleBottomButtonsPropertyName { get; } = nameof(IsVisibleBottomButtons);
    }
}
