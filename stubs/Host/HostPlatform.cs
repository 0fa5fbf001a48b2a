// Stands in for the Xamarin.Forms Android platform (Forms.Init): the platform services, a main thread and timers,
// with no drawing.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    /// <summary>
    /// The app's main thread: one thread that runs posted work in order, with its own synchronization context so
    /// that awaits come back to it, as on the device.
    /// </summary>
    public sealed class MainThread : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly Thread _thread;
        int _pending;

        public MainThread()
        {
            _thread = new Thread(Loop) { IsBackground = true, Name = "Main" };
            _thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == _thread;

        /// <summary>Work posted and not yet run.</summary>
        public bool IsIdle => Volatile.Read(ref _pending) == 0;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_queue)
            {
                // Work posted after the app is closed (by its timers) is dropped.
                if (_queue.IsAddingCompleted)
                    return;
                Interlocked.Increment(ref _pending);
                _queue.Add((d, state));
            }
        }

        /// <summary>Ends the thread, as closing the app does; its timers stop with it.</summary>
        public void Stop()
        {
            lock (_queue)
                _queue.CompleteAdding();
            Stopped?.Invoke();
        }

        public event Action Stopped;

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrent)
            {
                d(state);
                return;
            }
            Invoke(() => d(state));
        }

        public void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        public T Invoke<T>(Func<T> func)
        {
            if (IsCurrent)
                return func();
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(_ =>
            {
                try { done.SetResult(func()); }
                catch (Exception ex) { done.SetException(ex); }
            }, null);
            return done.Task.GetAwaiter().GetResult();
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var (callback, state) in _queue.GetConsumingEnumerable())
            {
                try
                {
                    callback(state);
                }
                catch (Exception ex)
                {
                    // An exception on the device's main thread ends the app; here it is written to the log.
                    Console.Error.WriteLine("Unhandled exception on the main thread: " + ex);
                }
                finally
                {
                    Interlocked.Decrement(ref _pending);
                }
            }
        }
    }

    sealed class HostTicker : Ticker
    {
        readonly MainThread _main;
        Timer _timer;

        public HostTicker(MainThread main)
        {
            _main = main;
            main.Stopped += DisableTimer;
        }

        /// <summary>
        /// Fires every 16 ms from a thread-pool timer and posts each tick to the main thread, while
        /// the Android platform ticks on the display's frame callbacks.
        /// </summary>
        protected override void EnableTimer() =>
            _timer = new Timer(_ => _main.Post(__ => SendSignals(), null), null, 16, 16);

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    sealed class HostDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// Fixed sizes and scaling whatever the machine, where Android reads them from the display
        /// metrics.
        /// </summary>
        public override Size PixelScreenSize => new Size(1920, 1080);
        public override Size ScaledScreenSize => new Size(1280, 720);
        public override double ScalingFactor => 1.5;
    }

    sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// Gives an empty dictionary, so the Device.Styles keys resolve to nothing here; Android
        /// fills this with its built-in text styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    sealed class IsolatedStorage : IIsolatedStorageFile
    {
        readonly string _root;

        public IsolatedStorage(string root)
        {
            _root = root;
            Directory.CreateDirectory(root);
        }

        string Full(string path) => Path.Combine(_root, path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
            Task.FromResult<Stream>(File.Open(Full(path), mode, access));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
    }

    sealed class PlatformServices : IPlatformServices
    {
        readonly MainThread _main;
        readonly string _storage;

        public PlatformServices(MainThread main, string storage)
        {
            _main = main;
            _storage = storage;
        }

        public bool IsInvokeRequired => !_main.IsCurrent;

        // The till is an Android device: the app's Android branches and OnPlatform values apply.
        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light here, where Android follows the system's night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => _main.Post(_ => action(), null);

        public Ticker CreateTicker() => new HostTicker(_main);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) =>
            string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: case NamedSize.Caption: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 22;
                case NamedSize.Header: return 20;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        /// <summary>
        /// Every name gives Color.Default here, where Android looks the name up among its system
        /// colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using var client = new HttpClient();
            return new MemoryStream(await client.GetByteArrayAsync(uri, cancellationToken));
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorage(_storage);

        /// <summary>
        /// Only writes the address to the console, where Android hands it to another app to open.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("Open: " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _main.Post(__ =>
            {
                if (!callback())
                    timer.Dispose();
            }, null), null, interval, interval);
            _main.Stopped += () => timer.Dispose();
        }

        /// <summary>
        /// Only writes a line and the app keeps running, where Android finishes the activity.
        /// </summary>
        public void QuitApplication() => Console.WriteLine("The app asked to quit.");

        // No renderer measures native views here: every view asks for a fixed small size.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            new SizeRequest(new Size(Math.Min(100, widthConstraint), Math.Min(40, heightConstraint)));
    }
}
