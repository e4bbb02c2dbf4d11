// Stand-in for the phone's Xamarin.Forms platform (what the Android head's Forms.Init and renderers set
// up): the main thread as a queue that one dispatcher thread runs, timers, animations, idiom Phone,
// runtime platform Android, named font sizes and the system styles. The start (Program) and the tests
// use it alike, through Screen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class PlatformServices : IPlatformServices
    {
        #region Constants

        /// <summary>
        /// How long the main thread must have had nothing to do, with no HTTP request under way,
        /// before it counts as idle.
        /// </summary>
        private static readonly TimeSpan csQuietTime = TimeSpan.FromMilliseconds(200);

        private static readonly TimeSpan csIdleTimeout = TimeSpan.FromSeconds(30);

        #endregion

        #region Fields

        private static readonly object _startLock = new object();
        private static PlatformServices _current;

        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly ConcurrentQueue<Exception> _errors = new ConcurrentQueue<Exception>();
        private readonly HashSet<Timer> _timers = new HashSet<Timer>();
        private readonly HttpClient _httpClient = new HttpClient();
        private readonly Thread _thread;
        private int _work;
        private long _lastWorkEnded = Environment.TickCount64;

        #endregion

        #region Constructors

        private PlatformServices()
        {
            DiagnosticListener.AllListeners.Subscribe(new HttpRequestsObserver(this));
            _thread = new Thread(Run) { IsBackground = true, Name = "main" };
            _thread.Start();
        }

        #endregion

        #region Properties

        public bool IsInvokeRequired => Thread.CurrentThread != _thread;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        /// <summary>
        /// True when the main thread has run all its queued work and stayed quiet for a moment
        /// with no HTTP request under way.
        /// </summary>
        public bool IsIdle => Volatile.Read(ref _work) == 0 && Environment.TickCount64 - Interlocked.Read(ref _lastWorkEnded) >= csQuietTime.TotalMilliseconds;

        /// <summary>
        /// Set when the app asks to quit (Application.Quit); the start ends then.
        /// </summary>
        public bool IsQuitRequested { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Sets Xamarin.Forms going on this machine, once a process, and hands back the platform.
        /// </summary>
        public static PlatformServices Start()
        {
            lock (_startLock)
            {
                if (_current == null)
                {
                    _current = new PlatformServices();
                    Device.PlatformServices = _current;
                    Device.SetIdiom(TargetIdiom.Phone);
                    Device.Info = new ScreenInfo();
                    Xamarin.Forms.DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
                    Xamarin.Forms.DependencyService.Register<Pelvilix.Services.Contracts.IKeyboardService, KeyboardService>();
                    Xamarin.Forms.DependencyService.Register<Pelvilix.Services.Contracts.IDeviceInfoService, DeviceInfoService>();
                }

                return _current;
            }
        }

        /// <summary>
        /// Runs the function on the main thread, waits for it and hands back its result (or throws
        /// its exception).
        /// </summary>
        public T Invoke<T>(Func<T> function)
        {
            if (!IsInvokeRequired)
            {
                return function();
            }

            T result = default;
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        result = function();
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }

            error?.Throw();
            return result;
        }

        public void Invoke(Action action)
        {
            Invoke(() =>
            {
                action();
                return true;
            });
        }

        /// <summary>
        /// Waits until the main thread is idle (IsIdle). Throws what the app's work threw
        /// meanwhile (on a phone the app would have crashed).
        /// </summary>
        public void WaitForIdle()
        {
            var deadline = Environment.TickCount64 + (long)csIdleTimeout.TotalMilliseconds;
            while (!IsIdle)
            {
                if (Environment.TickCount64 > deadline)
                {
                    throw new TimeoutException($"The app stayed busy for {csIdleTimeout.TotalSeconds} s.");
                }

                Thread.Sleep(10);
            }

            var errors = new List<Exception>();
            while (_errors.TryDequeue(out var error))
            {
                errors.Add(error);
            }

            if (errors.Count == 1)
            {
                ExceptionDispatchInfo.Throw(errors[0]);
            }

            if (errors.Count > 1)
            {
                throw new AggregateException(errors);
            }
        }

        /// <summary>
        /// Counts work under way off the main thread (an HTTP request, a web page loading) until
        /// WorkEnded, so that WaitForIdle waits for it.
        /// </summary>
        internal void WorkStarted()
        {
            Interlocked.Increment(ref _work);
        }

        internal void WorkEnded()
        {
            Interlocked.Exchange(ref _lastWorkEnded, Environment.TickCount64);
            Interlocked.Decrement(ref _work);
        }

        private void Run()
        {
            SynchronizationContext.SetSynchronizationContext(new MainThreadSynchronizationContext(this));
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    _errors.Enqueue(ex);
                }
                finally
                {
                    WorkEnded();
                }
            }
        }

        #endregion

        #region IPlatformServices

        public void BeginInvokeOnMainThread(Action action)
        {
            WorkStarted();
            _queue.Add(action);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (callback())
                {
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                    return;
                }

                lock (_timers)
                {
                    _timers.Remove(timer);
                }

                timer.Dispose();
            }));
            lock (_timers)
            {
                _timers.Add(timer);
            }

            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public Ticker CreateTicker()
        {
            return new MainThreadTicker(this);
        }

        /// <summary>
        /// The loaded assemblies and, as Forms.Init hands them on, Xamarin.Forms.Xaml's, whose
        /// resources loader reads the XAML that a Source= names.
        /// </summary>
        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies().Append(typeof(Xamarin.Forms.Xaml.Extensions).Assembly).Distinct().ToArray();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }

        /// <summary>
        /// Android's sizes in scaled pixels.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                case NamedSize.Subtitle:
                    return 16;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Caption:
                    return 12;
                default:
                    return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return _httpClient.GetStreamAsync(uri, cancellationToken);
        }

        /// <summary>
        /// Only the image cache asks for it, when the first image source from an address is made.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new IsolatedStorage(Xamarin.Essentials.FileSystem.CacheDirectory);
        }

        public void OpenUriAction(Uri uri)
        {
            Console.WriteLine($"open: {uri}");
        }

        public void QuitApplication()
        {
            IsQuitRequested = true;
        }

        /// <summary>
        /// Nothing is laid out or drawn here, so every view measures nothing.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(Size.Zero);
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Awaits that start on the main thread continue on it, as on a phone.
        /// </summary>
        private sealed class MainThreadSynchronizationContext : SynchronizationContext
        {
            private readonly PlatformServices _platform;

            public MainThreadSynchronizationContext(PlatformServices platform)
            {
                _platform = platform;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _platform.BeginInvokeOnMainThread(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                _platform.Invoke(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        /// <summary>
        /// Nothing is drawn, so an animation has nothing to show between its start and its end:
        /// each one that starts is brought to its end at once, on the main thread.
        /// </summary>
        private sealed class MainThreadTicker : Ticker
        {
            private readonly PlatformServices _platform;

            public MainThreadTicker(PlatformServices platform)
            {
                _platform = platform;
            }

            protected override void EnableTimer()
            {
                _platform.BeginInvokeOnMainThread(SendFinish);
            }

            protected override void DisableTimer()
            {
            }
        }

        /// <summary>
        /// The styles a phone offers under Device.Styles, made from the named sizes.
        /// </summary>
        public sealed class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                var sizes = new Dictionary<string, NamedSize>
                {
                    [Device.Styles.TitleStyleKey] = NamedSize.Title,
                    [Device.Styles.SubtitleStyleKey] = NamedSize.Subtitle,
                    [Device.Styles.BodyStyleKey] = NamedSize.Body,
                    [Device.Styles.CaptionStyleKey] = NamedSize.Caption,
                    [Device.Styles.ListItemTextStyleKey] = NamedSize.Default,
                    [Device.Styles.ListItemDetailTextStyleKey] = NamedSize.Small,
                };
                var resources = new ResourceDictionary();
                foreach (var size in sizes)
                {
                    var style = new Style(typeof(Label));
                    style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size.Value, typeof(Label)) });
                    resources.Add(size.Key, style);
                }

                return resources;
            }
        }

        /// <summary>
        /// Counts the app's HTTP requests under way (every HttpClient reports them to the
        /// "HttpHandlerDiagnosticListener").
        /// </summary>
        private sealed class HttpRequestsObserver : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            private readonly PlatformServices _platform;

            public HttpRequestsObserver(PlatformServices platform)
            {
                _platform = platform;
            }

            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                {
                    listener.Subscribe(this);
                }
            }

            public void OnNext(KeyValuePair<string, object> value)
            {
                if (value.Key == "System.Net.Http.Request")
                {
                    _platform.WorkStarted();
                }
                else if (value.Key == "System.Net.Http.Response")
                {
                    _platform.WorkEnded();
                }
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }

        #endregion
    }
}
