// Stand-in for Xamarin.Essentials' Browser, Launcher, Email and PhoneDialer: on this machine each
// request is printed for the host (Platform.Output) instead of opening another app.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    #region Browser

    /// <summary>
    /// Of the browser options only the launch mode is printed, and null options print as
    /// SystemPreferred; flags, title mode and control color are dropped, while Xamarin.Essentials
    /// passes them on to the platform browser.
    /// </summary>
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public enum BrowserTitleMode
    {
        Default
    }

    public enum BrowserLaunchFlags
    {
        None,
        PresentAsFormSheet
    }

    public class BrowserLaunchOptions
    {
        public BrowserLaunchFlags Flags { get; set; }
        public System.Drawing.Color? PreferredControlColor { get; set; }
        public BrowserLaunchMode LaunchMode { get; set; }
        public BrowserTitleMode TitleMode { get; set; }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchOptions options)
        {
            Platform.Print($"open in browser ({options?.LaunchMode ?? BrowserLaunchMode.SystemPreferred}): {uri}");
            return Task.CompletedTask;
        }
    }

    #endregion

    #region Launcher

    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }

    public static class Launcher
    {
        public static Task OpenAsync(OpenFileRequest request)
        {
            Platform.Print($"open file ({request.File.ContentType}): {request.File.FullPath}");
            return Task.CompletedTask;
        }
    }

    #endregion

    #region Email

    public class EmailMessage
    {
        public List<string> To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<EmailAttachment> Attachments { get; set; }
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            var attachments = message.Attachments?.Select(x => x.FullPath) ?? Enumerable.Empty<string>();

            Platform.Print($"compose e-mail to {string.Join(", ", message.To ?? new List<string>())}" +
                           $"{System.Environment.NewLine}  subject: {message.Subject}" +
                           $"{System.Environment.NewLine}  body: {message.Body}" +
                           $"{System.Environment.NewLine}  attachments: {string.Join(", ", attachments)}");
            return Task.CompletedTask;
        }
    }

    #endregion

    #region PhoneDialer

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            Platform.Print($"dial: {number}");
        }
    }

    #endregion
}
