// Stands in for the Android head project: it starts the back-end stand-in, sets up Xamarin.Forms with no
// drawing, registers the platform classes the head would register, then creates and starts the app.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using POSCrossApp;
using POSCrossApp.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public sealed class AppHost : IDisposable
    {
        public MainThread Main { get; private set; }
        public PosServer.Server Server { get; private set; }
        public Dialogs Dialogs { get; } = new Dialogs();

        /// <summary>
        /// Starts the back-end stand-in on a free loopback port, points the app at it, and starts the app as the
        /// head would: new App(), then SendStart() on the main thread.
        /// </summary>
        public static AppHost Start()
        {
            var host = new AppHost();
            var dataDir = Path.Combine(Path.GetTempPath(), "pos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataDir);
            host.Server = PosServer.Server.Start(0, Path.Combine(dataDir, "server"));
            Environment.SetEnvironmentVariable("POS_API_HOST", host.Server.ApiAddress);
            Environment.SetEnvironmentVariable("POS_DASHBOARD_HOST", host.Server.ApiAddress);
            Environment.SetEnvironmentVariable("POS_DISCOVERY_ADDRESS", "127.0.0.1");

            host.Main = new MainThread();
            var storage = Path.Combine(dataDir, "device");
            Directory.CreateDirectory(storage);
            Device.PlatformServices = new PlatformServices(host.Main, storage);
            Device.Info = new HostDeviceInfo();
            Device.SetIdiom(TargetIdiom.Tablet);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.RegisterSingleton<IExternalStorage>(new ExternalStorage(storage));
            DependencyService.Register<IGetDeviceIdService, DeviceIdService>();
            DependencyService.Register<IReadWritePermissionService, ReadWritePermissionService>();
            DependencyService.Register<IToastService, ToastService>();
            DependencyService.Register<IPrintService, NetworkPrintService>();
            DependencyService.Register<ISNBCUSBPrintService, USBPrintService>();

            host.Main.Invoke(() =>
            {
                var app = new App();
                app.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(Application.MainPage))
                        Show(app.MainPage);
                };
                Show(app.MainPage);
                app.SendStart();
            });
            host.WaitForIdle();
            return host;
        }

        /// <summary>
        /// Does what the platform renderer does for a new main page: it is platform-enabled (so its alerts are shown);
        /// a shell creates the page of its current content whenever its location changes, which makes that page
        /// appear; another page appears at once.
        /// </summary>
        static void Show(Page page)
        {
            if (page != null)
                page.IsPlatformEnabled = true;
            if (page is Shell shell)
            {
                shell.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(Shell.CurrentState))
                        CreateCurrentContent(shell);
                };
                CreateCurrentContent(shell);
            }
            else
            {
                (page as IPageController)?.SendAppearing();
            }
        }

        static void CreateCurrentContent(Shell shell)
        {
            if (shell.CurrentItem?.CurrentItem?.CurrentItem is IShellContentController content)
                content.GetOrCreateContent();
        }

        /// <summary>Runs the action on the app's main thread.</summary>
        public void Run(Action action) => Main.Invoke(action);

        /// <summary>Runs the function on the app's main thread.</summary>
        public T Run<T>(Func<T> func) => Main.Invoke(func);

        /// <summary>Waits until the condition, read on the main thread, holds.</summary>
        public bool WaitFor(Func<bool> condition, int timeoutMs = 15000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (DateTime.UtcNow < end)
            {
                if (Run(condition))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>Waits until the main thread has run out of work and no call to the back-end is open, for a moment.</summary>
        public void WaitForIdle(int timeoutMs = 15000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            int quiet = 0;
            while (DateTime.UtcNow < end && quiet < 5)
            {
                quiet = Main.IsIdle && Server.InFlight == 0 ? quiet + 1 : 0;
                Thread.Sleep(40);
            }
        }

        /// <summary>The page shown: the shell's current page, a modal page on top, or the main page.</summary>
        public Page CurrentPage => Run(() =>
        {
            var main = Application.Current.MainPage;
            var modal = main?.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
                return modal;
            if (main is Shell shell)
                return shell.CurrentPage ?? (Page)shell;
            return main;
        });

        /// <summary>The page shown, as the host prints it: its type and, in the shell, its route.</summary>
        public string Describe() => Run(() =>
        {
            var page = CurrentPage;
            var route = (Application.Current.MainPage as Shell)?.CurrentState?.Location?.ToString();
            return page?.GetType().FullName + (string.IsNullOrEmpty(route) ? "" : " (" + route + ")");
        });

        public void Dispose()
        {
            Main?.Stop();
            Server?.Dispose();
        }
    }
}
