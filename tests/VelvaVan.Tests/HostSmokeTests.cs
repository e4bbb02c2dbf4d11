using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Host;
using Xamarin.Forms;
using Xunit;

namespace VelvaVan.Tests
{
    /// <summary>
    /// The host's classes drive a page built here, until the App-level tests replace this.
    /// </summary>
    public class HostSmokeTests
    {
        [Fact]
        public void HostTapsTypesFollowsAWebViewThroughARedirectAndGoesBack()
        {
            var portFinder = new TcpListener(IPAddress.Loopback, 0);
            portFinder.Start();
            var site = $"http://127.0.0.1:{((IPEndPoint)portFinder.LocalEndpoint).Port}/";
            portFinder.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add(site);
            listener.Start();
            _ = Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    if (context.Request.Url.AbsolutePath == "/start")
                    {
                        context.Response.Redirect(site + "page");
                    }
                    else
                    {
                        var body = Encoding.UTF8.GetBytes("<html><body><h1>Signed&nbsp;in</h1><script>hidden()</script></body></html>");
                        context.Response.OutputStream.Write(body);
                    }

                    context.Response.Close();
                }
            });

            var navigating = new List<string>();
            Label label = null;
            var screen = Screen.Start(() =>
            {
                label = new Label { Text = "not yet" };
                var entry = new Entry { Placeholder = "Name" };
                var page = new ContentPage { Title = "Home" };
                var webView = new WebView { Source = site + "start" };
                webView.Navigating += (sender, e) => navigating.Add(e.Url);
                page.Content = new StackLayout
                {
                    Children =
                    {
                        label,
                        entry,
                        new Button { Text = "Greet", Command = new Command(() => label.Text = "Hello " + entry.Text) },
                        new Button { Text = "Web", Command = new Command(() => page.Navigation.PushAsync(new ContentPage { Title = "Site", Content = webView })) },
                    }
                };
                return new Application { MainPage = new NavigationPage(page) };
            });
            screen.Settle();

            Assert.Equal("== Home (ContentPage) ==\nnot yet\n[1] entry \"Name\": \n[2] Greet\n[3] Web", screen.Read().ReplaceLineEndings("\n"));
            screen.Do("type 1 Ann");
            screen.Do("tap Greet");
            Assert.Contains("Hello Ann", screen.Read());

            screen.Do("tap 3");
            Assert.Equal($"== Site (ContentPage) ==\nweb page {site}page:\n  Signed in", screen.Read().ReplaceLineEndings("\n"));
            Assert.Equal(new[] { site + "start", site + "page" }, navigating);

            screen.Do("back");
            Assert.StartsWith("== Home", screen.Read());
        }
    }
}
