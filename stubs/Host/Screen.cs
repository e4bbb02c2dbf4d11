// Stand-in for the phone's screen and its renderers: finds the page on top of the app, prints it as
// text (title; each visible label, entry, editor, switch, check box, picker and image name; each
// button or element with a command or tap gesture as a numbered tappable, a refresh view as one that
// pulls it; collection items made from their item templates; a web view's page text) and acts on it as
// a person would through typed lines: tap, type, pick, back, link, offline, online, file, quit. A
// WebView is followed for real over HTTP, and the page that comes on top is told that it appears, as a
// renderer tells it; when the app shows another main page, the modal pages of the one before go with it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Input;
using Xamarin.Forms;

namespace Host
{
    public partial class Screen
    {
        #region Constants

        private const string csCommands = "tap N|AutomationId|text, type N text, pick N index, back, link URL, offline, online, file PATH, quit";

        private static readonly TimeSpan csWaitForTimeout = TimeSpan.FromSeconds(30);

        #endregion

        #region Fields

        /// <summary>
        /// The web views' cookie store and HTTP stack, one for the phone as on a phone; redirects
        /// are followed by hand so that the app sees each one.
        /// </summary>
        private static readonly HttpClient _webClient = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });

        private readonly ConditionalWeakTable<WebView, WebPage> _webPages = new ConditionalWeakTable<WebView, WebPage>();
        private List<Target> _targets = new List<Target>();
        private bool _isOnline = true;
        private Page _shownPage;

        #endregion

        #region Constructors

        private Screen(PlatformServices platform, Application app)
        {
            Platform = platform;
            App = app;
            app.PropertyChanged += App_PropertyChanged;
            // The page that a closed modal page uncovers hears Appearing before the app goes on.
            app.ModalPopped += (sender, e) => ShowPageOnTop();
        }

        #endregion

        #region Properties

        public PlatformServices Platform { get; }

        public Application App { get; }

        /// <summary>
        /// The page on top as text as soon as the app has started, before its start goes on.
        /// </summary>
        public string FirstScreen { get; private set; }

        /// <summary>
        /// The page on top: the last modal page, or the main page, down through its navigation
        /// stack, Shell section, flyout detail or current tab.
        /// </summary>
        public Page Page => Platform.Invoke(PageOnTop);

        /// <summary>
        /// The last modal page, or the main page: where Android hands the back button.
        /// </summary>
        private Page Root => App.MainPage?.Navigation.ModalStack.LastOrDefault() ?? App.MainPage;

        #endregion

        #region Methods

        /// <summary>
        /// Sets the platform going, creates the app on the main thread (the real VelvaVan.UI.App
        /// unless another is given) and starts it as a renderer would. It hands back at once, with
        /// the app's first page shown (FirstScreen) and its start still running: Settle or WaitFor
        /// wait for it.
        /// </summary>
        public static Screen Start(Func<Application> createApp = null)
        {
            var platform = PlatformServices.Start();
            return platform.Invoke(() =>
            {
                var created = createApp != null ? createApp() : CreateApp();
                created.SendStart();
                var screen = new Screen(platform, created);
                screen.FirstScreen = screen.Read();
                return screen;
            });
        }

        /// <summary>
        /// Runs one typed line (an empty one does nothing) and waits until the app settles; false
        /// for "quit".
        /// </summary>
        public bool Do(string line)
        {
            var words = (line ?? string.Empty).Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            var rest = words.Length > 1 ? words[1].Trim() : string.Empty;
            var numberAndRest = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);

            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "tap":
                    Tap(rest);
                    break;
                case "type" when numberAndRest.Length > 0:
                    Type(Number(numberAndRest[0]), numberAndRest.Length > 1 ? numberAndRest[1] : string.Empty);
                    break;
                case "pick" when numberAndRest.Length == 2:
                    Pick(Number(numberAndRest[0]), Number(numberAndRest[1]));
                    break;
                case "back":
                    Back();
                    break;
                case "link":
                    Link(rest);
                    break;
                case "offline":
                    SetOnline(false);
                    break;
                case "online":
                    SetOnline(true);
                    break;
                case "file":
                    SetNextFile(rest);
                    break;
                case "quit":
                    return false;
                default:
                    throw new ArgumentException($"Unknown line \"{line}\"; the lines are: {csCommands}.");
            }

            return true;
        }

        /// <summary>
        /// Taps a tappable by its number on the last printed screen, or by its AutomationId or
        /// text on the screen as it is now.
        /// </summary>
        public void Tap(string target)
        {
            if (!int.TryParse(target, out _))
            {
                Read();
            }

            var found = Find(target);
            if (found.Tap == null)
            {
                throw new InvalidOperationException($"[{found.Number}] is not tapped but typed into or picked from.");
            }

            Platform.Invoke(() =>
            {
                if (found.Element is VisualElement visual && !visual.IsEnabled)
                {
                    throw new InvalidOperationException($"[{found.Number}] is disabled.");
                }

                found.Tap();
            });
            Settle();
        }

        /// <summary>
        /// Types text into an entry or editor of the last printed screen, as a person who taps
        /// it, types and leaves it.
        /// </summary>
        public void Type(int number, string text)
        {
            var input = Find(number.ToString()).Element as InputView ?? throw new InvalidOperationException($"[{number}] takes no text.");
            Platform.Invoke(() =>
            {
                input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                input.Text = text;
                input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            });
            Settle();
        }

        public void Pick(int number, int index)
        {
            var picker = Find(number.ToString()).Element as Picker ?? throw new InvalidOperationException($"[{number}] is no picker.");
            Platform.Invoke(() =>
            {
                if (index < 0 || index >= picker.Items.Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(index), $"[{number}] offers 0 to {picker.Items.Count - 1}.");
                }

                picker.SelectedIndex = index;
            });
            Settle();
        }

        /// <summary>
        /// The hardware back button, as Android hands it on: to the last modal page or the main
        /// page, which asks the page on top first and pops a page or modal when it does not
        /// handle it.
        /// </summary>
        public void Back()
        {
            Platform.Invoke(() => Root?.SendBackButtonPressed());
            Settle();
        }

        /// <summary>
        /// An app link opened on the phone.
        /// </summary>
        public void Link(string url)
        {
            Platform.Invoke(() => App.SendOnAppLinkRequestReceived(new Uri(url)));
            Settle();
        }

        /// <summary>
        /// Switches the phone's network: the device's connectivity (which tells the app) and the
        /// web views' reach.
        /// </summary>
        public void SetOnline(bool online)
        {
            var switched = false;
            Platform.Invoke(() => SwitchNetwork(online, ref switched));
            if (!switched)
            {
                throw new NotSupportedException("The Xamarin.Essentials stand-in is not joined to the host yet (stubs/Host/Joined.cs).");
            }

            _isOnline = online;
            Settle();
        }

        /// <summary>
        /// The file that the next file or media picker hands back.
        /// </summary>
        public void SetNextFile(string path)
        {
            var fullPath = Path.GetFullPath(path);
            if (!File.Exists(fullPath))
            {
                throw new FileNotFoundException($"No file {fullPath}.", fullPath);
            }

            var switched = false;
            SwitchNextFile(fullPath, ref switched);
            if (!switched)
            {
                throw new NotSupportedException("The Xamarin.Essentials stand-in is not joined to the host yet (stubs/Host/Joined.cs).");
            }
        }

        /// <summary>
        /// Waits until the main thread is idle, the page on top has been told it appears and no
        /// web view has a page still to load.
        /// </summary>
        public void Settle()
        {
            do
            {
                Platform.WaitForIdle();
            }
            while (Platform.Invoke(ShowPageOnTop) || Platform.Invoke(LoadWebViews));
        }

        /// <summary>
        /// The page on top as text; its numbers are the ones that tap, type and pick take.
        /// </summary>
        public string Read()
        {
            return Platform.Invoke(() =>
            {
                var page = PageOnTop();
                _targets = new List<Target>();
                if (page == null)
                {
                    return "(no page)";
                }

                var typeName = page.GetType().Name;
                var lines = new List<string> { string.IsNullOrEmpty(page.Title) ? $"== {typeName} ==" : $"== {page.Title} ({typeName}) ==" };
                foreach (var item in page.ToolbarItems)
                {
                    AddTarget(lines, item, $"{item.Text} (toolbar)", () => ((IMenuItemController)item).Activate());
                }

                Write(lines, page, false);
                WriteTabs(lines, page);
                return string.Join(Environment.NewLine, lines);
            });
        }

        /// <summary>
        /// Waits until the screen shows the text (for an app that finishes a step after a delay)
        /// and hands back the screen.
        /// </summary>
        public string WaitFor(string text)
        {
            var deadline = DateTime.UtcNow + csWaitForTimeout;
            while (true)
            {
                Settle();
                var screen = Read();
                if (screen.Contains(text, StringComparison.OrdinalIgnoreCase))
                {
                    return screen;
                }

                if (DateTime.UtcNow > deadline)
                {
                    throw new TimeoutException($"\"{text}\" did not show; the screen is:{Environment.NewLine}{screen}");
                }

                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// As a phone's renderer does when the app shows another main page: the modal pages of the
        /// one before go with it.
        /// </summary>
        private void App_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Application.MainPage) || App.MainPage == null)
            {
                return;
            }

            // As a renderer does: off the application's own modal stack, with no routing, each once.
            for (var count = App.NavigationProxy.ModalStack.Count; count > 0; count--)
            {
                App.NavigationProxy.PopModalAsync(false);
            }
        }

        private static Application CreateApp()
        {
            Application app = null;
            CreateRealApp(ref app);
            return app ?? throw new NotSupportedException("VelvaVan.UI.App is not joined to the host yet (stubs/Host/Joined.cs).");
        }

        static partial void CreateRealApp(ref Application app);

        static partial void SwitchNetwork(bool online, ref bool switched);

        static partial void SwitchNextFile(string path, ref bool switched);

        private static int Number(string text)
        {
            return int.TryParse(text, out var number) ? number : throw new ArgumentException($"\"{text}\" is no number.");
        }

        private Page PageOnTop()
        {
            var page = Root;
            while (true)
            {
                switch (page)
                {
                    case Shell shell:
                        // A Shell makes a tab's page only when it is shown.
                        ((IShellContentController)shell.CurrentItem?.CurrentItem?.CurrentItem)?.GetOrCreateContent();
                        if (shell.CurrentPage == null || shell.CurrentPage == page)
                        {
                            return page;
                        }

                        page = shell.CurrentPage;
                        break;
                    case NavigationPage navigationPage when navigationPage.CurrentPage != null:
                        page = navigationPage.CurrentPage;
                        break;
                    case FlyoutPage flyoutPage when flyoutPage.Detail != null:
                        page = flyoutPage.Detail;
                        break;
                    case TabbedPage tabbedPage when tabbedPage.CurrentPage != null:
                        page = tabbedPage.CurrentPage;
                        break;
                    default:
                        return page;
                }
            }
        }

        /// <summary>
        /// As a renderer does when it shows a page: the page that comes on top hears Appearing and
        /// the one it covers Disappearing (a shell tells its own pages, and a page hears each only
        /// once in a row); true if the page on top changed.
        /// </summary>
        private bool ShowPageOnTop()
        {
            var page = PageOnTop();
            if (page == _shownPage)
            {
                return false;
            }

            _shownPage?.SendDisappearing();
            _shownPage = page;
            page?.SendAppearing();
            return true;
        }

        private Target Find(string target)
        {
            if (int.TryParse(target, out var number))
            {
                return number >= 1 && number <= _targets.Count ? _targets[number - 1] : throw new ArgumentException($"There is no [{number}] on the screen.");
            }

            return _targets.FirstOrDefault(x => x.Element.AutomationId == target)
                ?? _targets.FirstOrDefault(x => string.Equals(x.Caption, target, StringComparison.OrdinalIgnoreCase))
                ?? _targets.FirstOrDefault(x => x.Caption.Contains(target, StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException($"Nothing on the screen is called \"{target}\".");
        }

        private void AddTarget(List<string> lines, Element element, string caption, Action tap)
        {
            var target = new Target { Number = _targets.Count + 1, Element = element, Caption = caption, Tap = tap };
            _targets.Add(target);
            var disabled = element is VisualElement visual && !visual.IsEnabled ? " (disabled)" : string.Empty;
            lines.Add($"[{target.Number}] {caption}{disabled}");
        }

        /// <summary>
        /// Writes an element and what it holds. Inside a tappable, whose caption already holds
        /// its texts, only what can be acted on is written.
        /// </summary>
        private void Write(List<string> lines, Element element, bool isInTappable)
        {
            // A view moved down below the screen's edge (a bottom sheet at rest) is not on it.
            if (element is VisualElement visual && (!visual.IsVisible || visual.TranslationY >= ScreenHeight))
            {
                return;
            }

            switch (element)
            {
                // Pulled down (the host's tap), it sets IsRefreshing and so runs its command.
                case RefreshView refreshView:
                    AddTarget(lines, refreshView, "pull to refresh", () => refreshView.IsRefreshing = true);
                    Write(lines, refreshView.Content, isInTappable);
                    return;
                case WebView webView:
                    var webPage = _webPages.TryGetValue(webView, out var loaded) ? loaded : null;
                    lines.Add($"web page {webPage?.Url}:");
                    lines.AddRange((webPage?.Text ?? "(not loaded)").Split('\n').Select(x => "  " + x));
                    return;
                case ItemsView itemsView:
                    WriteItems(lines, itemsView, isInTappable);
                    return;
                case InputView input:
                    var kind = input is Editor ? "editor" : input is SearchBar ? "search bar" : "entry";
                    var placeholder = (input as Entry)?.Placeholder ?? (input as Editor)?.Placeholder ?? (input as SearchBar)?.Placeholder;
                    var text = input is Entry entry && entry.IsPassword ? new string('*', input.Text?.Length ?? 0) : input.Text;
                    AddTarget(lines, input, $"{kind}{Quoted(placeholder)}: {text}", () => input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true));
                    return;
                case Picker picker:
                    AddTarget(lines, picker, $"picker{Quoted(picker.Title)}: {picker.SelectedItem ?? "-"}", null);
                    lines.Add("  " + string.Join(", ", picker.Items.Select((x, i) => $"{i} {x}")));
                    return;
                case Switch toggle:
                    AddTarget(lines, toggle, $"switch: {(toggle.IsToggled ? "on" : "off")}", () => toggle.IsToggled = !toggle.IsToggled);
                    return;
                case CheckBox checkBox:
                    AddTarget(lines, checkBox, $"check box: {(checkBox.IsChecked ? "on" : "off")}", () => checkBox.IsChecked = !checkBox.IsChecked);
                    return;
                case RadioButton radioButton:
                    AddTarget(lines, radioButton, $"radio button{Quoted(radioButton.Content?.ToString())}: {(radioButton.IsChecked ? "on" : "off")}", () => radioButton.IsChecked = true);
                    return;
                case MenuItem menuItem:
                    AddTarget(lines, menuItem, menuItem.Text ?? menuItem.AutomationId ?? nameof(MenuItem), () => ((IMenuItemController)menuItem).Activate());
                    return;
            }

            // Dragged to the left across the screen (the host's tap), as a renderer hands on a pan.
            if (element is View panned && panned.GestureRecognizers.OfType<PanGestureRecognizer>().Any())
            {
                AddTarget(lines, panned, "swipe left", () => SwipeLeft(panned));
            }

            if (IsTappable(element))
            {
                AddTarget(lines, element, Caption(element), () => Tap(element));
                isInTappable = true;
            }
            else if (!isInTappable && OwnText(element) is string ownText)
            {
                lines.Add(ownText);
            }

            foreach (var child in Children(element))
            {
                Write(lines, child, isInTappable);
            }
        }

        /// <summary>
        /// A collection's items, each made from the item template (or the template that the
        /// selector picks) with the item as its binding context; with selection on, an item is a
        /// tappable that selects it.
        /// </summary>
        private void WriteItems(List<string> lines, ItemsView itemsView, bool isInTappable)
        {
            var items = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (items.Count == 0)
            {
                if (itemsView.EmptyView is View emptyView)
                {
                    Write(lines, emptyView, isInTappable);
                }
                else if (itemsView.EmptyView != null)
                {
                    lines.Add(itemsView.EmptyView.ToString());
                }

                return;
            }

            foreach (var item in items)
            {
                var template = itemsView.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, itemsView) : itemsView.ItemTemplate;
                var content = template?.CreateContent();
                var view = content as View ?? (content as ViewCell)?.View;
                var itemLines = new List<string>();
                if (view == null)
                {
                    itemLines.Add(item?.ToString() ?? string.Empty);
                }
                else
                {
                    view.BindingContext = item;
                    view.Parent = itemsView;
                    if (itemsView is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
                    {
                        var selected = selectable.SelectedItem == item || selectable.SelectedItems?.Contains(item) == true ? " (selected)" : string.Empty;
                        AddTarget(itemLines, view, Caption(view) + selected, () => Select(selectable, item));
                        foreach (var child in Children(view))
                        {
                            Write(itemLines, child, true);
                        }
                    }
                    else
                    {
                        Write(itemLines, view, isInTappable);
                    }
                }

                lines.AddRange(itemLines.Select((x, i) => (i == 0 ? "- " : "  ") + x));
            }
        }

        /// <summary>
        /// A Shell's tabs, when its tab bar shows on the page on top.
        /// </summary>
        private void WriteTabs(List<string> lines, Page page)
        {
            var shell = App.MainPage as Shell;
            var shellItem = shell?.CurrentItem;
            if (shellItem == null || App.MainPage.Navigation.ModalStack.Count > 0 || shellItem.Items.Count < 2 || !Shell.GetTabBarIsVisible(page))
            {
                return;
            }

            foreach (var section in shellItem.Items.Where(x => x.IsVisible))
            {
                var current = section == shellItem.CurrentItem ? " (current)" : string.Empty;
                AddTarget(lines, section, $"tab {section.Title ?? section.AutomationId ?? section.Route}{current}", () => ((IShellItemController)shellItem).ProposeSection(section, true));
            }
        }

        private static void Select(SelectableItemsView view, object item)
        {
            if (view.SelectionMode == SelectionMode.Multiple)
            {
                var selected = view.SelectedItems.ToList();
                if (!selected.Remove(item))
                {
                    selected.Add(item);
                }

                view.UpdateSelectedItems(selected);
            }
            else
            {
                view.SelectedItem = item;
            }
        }

        /// <summary>
        /// A tap as a renderer hands it on: a button's click, else the tap gestures, else the
        /// element's own command.
        /// </summary>
        private static void Tap(Element element)
        {
            if (element is IButtonController button)
            {
                button.SendClicked();
                return;
            }

            var view = element as View;
            var gestures = view?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() ?? new List<TapGestureRecognizer>();
            if (gestures.Count > 0)
            {
                gestures.ForEach(x => x.SendTapped(view));
                return;
            }

            var command = CommandOf(element);
            var parameter = Property(element, "CommandParameter")?.GetValue(element);
            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        private static void SwipeLeft(View view)
        {
            foreach (IPanGestureController pan in view.GestureRecognizers.OfType<PanGestureRecognizer>().ToList())
            {
                pan.SendPanStarted(view, 0);
                pan.SendPan(view, -Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Width, 0, 0);
                pan.SendPanCompleted(view, 0);
            }
        }

        private static double ScreenHeight => Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Height / Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;

        private static bool IsTappable(Element element)
        {
            return element is IButtonController
                || (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().Any() == true
                || CommandOf(element) != null;
        }

        private static ICommand CommandOf(Element element)
        {
            var property = Property(element, "Command");
            return property != null && typeof(ICommand).IsAssignableFrom(property.PropertyType) ? property.GetValue(element) as ICommand : null;
        }

        /// <summary>
        /// What an element shows by itself: a label's text, a button's text or an image's name.
        /// </summary>
        private static string OwnText(Element element)
        {
            switch (element)
            {
                case Label label:
                    return label.FormattedText?.ToString() ?? label.Text;
                case Button button:
                    return button.Text;
                case ImageButton imageButton:
                    return ImageName(imageButton.Source);
            }

            var source = Property(element, "Source");
            return source != null && typeof(ImageSource).IsAssignableFrom(source.PropertyType) ? ImageName(source.GetValue(element) as ImageSource) : null;
        }

        private static string ImageName(ImageSource source)
        {
            switch (source)
            {
                case null:
                    return null;
                case FileImageSource file:
                    return $"image {file.File}";
                case UriImageSource uri:
                    return $"image {uri.Uri}";
                default:
                    return "image";
            }
        }

        /// <summary>
        /// A tappable's caption: its own text, else the texts it holds, else its AutomationId or
        /// kind.
        /// </summary>
        private static string Caption(Element element)
        {
            var texts = new List<string>();
            CollectTexts(element, texts);
            return texts.Count > 0 ? string.Join(" | ", texts) : element.AutomationId ?? element.GetType().Name;
        }

        private static void CollectTexts(Element element, List<string> texts)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(OwnText(element)))
            {
                texts.Add(OwnText(element));
            }

            foreach (var child in Children(element))
            {
                CollectTexts(child, texts);
            }
        }

        private static IEnumerable<Element> Children(Element element)
        {
            var children = ((IElementController)element).LogicalChildren.AsEnumerable();
            if (element is SwipeView swipeView)
            {
                children = children.Concat(new[] { swipeView.LeftItems, swipeView.RightItems, swipeView.TopItems, swipeView.BottomItems }
                    .Where(x => x != null)
                    .SelectMany(x => x.OfType<Element>()));
            }

            return children.ToList();
        }

        /// <summary>
        /// A public property by name, the most derived one where a control hides its base's.
        /// </summary>
        private static PropertyInfo Property(Element element, string name)
        {
            return element.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x => x.Name == name);
        }

        private static string Quoted(string text)
        {
            return string.IsNullOrEmpty(text) ? string.Empty : $" \"{text}\"";
        }

        #endregion

        #region Web views

        /// <summary>
        /// Starts loading each web view on the page on top whose source has changed since it was
        /// loaded, as a renderer would; true if one started.
        /// </summary>
        private bool LoadWebViews()
        {
            var started = false;
            var page = PageOnTop();
            foreach (var webView in page == null ? Enumerable.Empty<WebView>() : page.Descendants().OfType<WebView>())
            {
                var url = (webView.Source as UrlWebViewSource)?.Url;
                if (webView.Source == null || (_webPages.TryGetValue(webView, out var loaded) && loaded.Source == webView.Source && loaded.RequestedUrl == url))
                {
                    continue;
                }

                var webPage = new WebPage { Source = webView.Source, RequestedUrl = url };
                _webPages.AddOrUpdate(webView, webPage);
                if (webView.Source is HtmlWebViewSource html)
                {
                    webPage.Url = html.BaseUrl;
                    webPage.Text = TextOf(html.Html);
                    continue;
                }

                started = true;
                Platform.WorkStarted();
                Load(webView, webPage, url);
            }

            return started;
        }

        /// <summary>
        /// Requests the page; raises Navigating for it and for each redirect (a cancel stops
        /// there), then Navigated with the page whose text is shown. It runs on the main thread
        /// and is async void as a renderer's handler is: what the app's handlers throw reaches
        /// the main thread.
        /// </summary>
        private async void Load(WebView webView, WebPage webPage, string url)
        {
            try
            {
                var controller = (IWebViewController)webView;
                while (true)
                {
                    webPage.Url = url;
                    var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
                    controller.SendNavigating(navigating);
                    if (navigating.Cancel)
                    {
                        webPage.Text = "(cancelled by the app)";
                        return;
                    }

                    HttpResponseMessage response = null;
                    var uri = Uri.TryCreate(url, UriKind.Absolute, out var parsed) ? parsed : null;
                    if (_isOnline && (uri?.Scheme == Uri.UriSchemeHttp || uri?.Scheme == Uri.UriSchemeHttps))
                    {
                        try
                        {
                            response = await _webClient.GetAsync(uri);
                        }
                        catch (HttpRequestException)
                        {
                        }
                    }

                    if (response == null)
                    {
                        webPage.Text = "(the page could not be reached)";
                        controller.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, WebNavigationResult.Failure));
                        return;
                    }

                    if ((int)response.StatusCode >= 300 && (int)response.StatusCode < 400 && response.Headers.Location != null)
                    {
                        url = new Uri(uri, response.Headers.Location).ToString();
                        continue;
                    }

                    webPage.Text = TextOf(await response.Content.ReadAsStringAsync());
                    var result = response.IsSuccessStatusCode ? WebNavigationResult.Success : WebNavigationResult.Failure;
                    controller.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, result));
                    return;
                }
            }
            finally
            {
                Platform.WorkEnded();
            }
        }

        /// <summary>
        /// A page's text: scripts, styles and tags taken out, entities decoded, blank lines
        /// dropped.
        /// </summary>
        private static string TextOf(string html)
        {
            var text = Regex.Replace(html ?? string.Empty, @"<(script|style)[^>]*>.*?</\1>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<(br|/p|/div|/h\d|/li|/tr|/title)[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
            return string.Join("\n", text.Split('\n').Select(x => Regex.Replace(x, @"\s+", " ").Trim()).Where(x => x.Length > 0));
        }

        #endregion

        #region Nested types

        private sealed class Target
        {
            public int Number { get; set; }
            public Element Element { get; set; }
            public string Caption { get; set; }
            public Action Tap { get; set; }
        }

        private sealed class WebPage
        {
            public WebViewSource Source { get; set; }
            public string RequestedUrl { get; set; }
            public string Url { get; set; }
            public string Text { get; set; }
        }

        #endregion
    }
}
