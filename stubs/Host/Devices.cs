// Stands in for the Android head's platform classes of the app's own device interfaces (storage, device id,
// permissions, toast, network and USB receipt printers).
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;
using Xamarin.Essentials;

namespace Host
{
    sealed class ExternalStorage : IExternalStorage
    {
        readonly string _folder;

        public ExternalStorage(string folder) => _folder = folder;

        public Task<string> GetPath() => Task.FromResult(_folder + Path.DirectorySeparatorChar);
    }

    sealed class DeviceIdService : IGetDeviceIdService
    {
        public string GetDeviceId() => Environment.MachineName;
    }

    sealed class ReadWritePermissionService : IReadWritePermissionService
    {
        public Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);

        public Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
    }

    sealed class ToastService : IToastService
    {
        public void Show(string message) => Console.WriteLine("Toast: " + message);
    }

    /// <summary>
    /// The network receipt printer: raw bytes over TCP to the address of the register's default printer.
    /// </summary>
    sealed class NetworkPrintService : IPrintService
    {
        static TcpClient Connect()
        {
            var printer = GlobalVariables.Instance.Business?.Register?.DefaultPrinter;
            if (printer == null || string.IsNullOrEmpty(printer.IpAddress) || !int.TryParse(printer.Port, out int port))
                return null;
            var client = new TcpClient();
            if (!client.ConnectAsync(printer.IpAddress, port).Wait(TimeSpan.FromSeconds(2)))
            {
                client.Dispose();
                return null;
            }
            return client;
        }

        public bool IsNetworkPrinterConnected()
        {
            try
            {
                using var client = Connect();
                return client != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void PrintOverNetwork(byte[] lines, bool isInit = false)
        {
            try
            {
                using var client = Connect();
                if (client != null && lines != null)
                    client.GetStream().Write(lines, 0, lines.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Network printer: " + ex.Message);
            }
        }
    }

    /// <summary>
    /// The USB receipt printer: no USB device is attached here.
    /// </summary>
    sealed class USBPrintService : ISNBCUSBPrintService
    {
        public bool OpenDevice() => false;

        public bool CloseDevice() => true;

        public void Print(byte[] bytes, string path) => Console.WriteLine("USB printer: no device attached.");
    }
}
