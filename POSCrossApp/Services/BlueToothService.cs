/*
 * Wraps the Shiny BLE manager so the app can find Bluetooth peripherals, keep them in an
 * observable list and send byte payloads to a printer. The constructor takes one of two paths. If
 * the app properties hold a "DefaultPrinter" entry, it looks for an already connected peripheral
 * with that name and starts a scan for unique peripherals. Otherwise it builds commands and runs
 * the chain CheckPermissions, then SetAdapter, then GetConnectedDevices. The scan and connection
 * subscriptions live in shared disposable fields, so a later selection or scan toggle can end
 * them. Printing takes its peripheral from a view model registered with DependencyService.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Views;
using Shiny;
using Shiny.BluetoothLE;
using Xamarin.Essentials;
using Xamarin.Forms;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;
using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;

namespace POSCrossApp.Services
{
    public class BlueToothService : IBlueToothService
    {
        #region IBlueToothService implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copied from _centralManager.IsScanning after a scan starts or stops, so it holds a
        /// snapshot rather than following the manager live.
        /// </summary>
        public bool IsScanning { get; set; }

        /// <summary>
        /// Scan results are added only when Contains finds them absent. Connected-peripheral
        /// results are added without that check, so the same device can appear twice.
        /// </summary>
        public ObservableCollection<IPeripheral> Peripherals { get; set; } = new ObservableCollection<IPeripheral>();

        public ICommand GetDeviceListCommand { get; set; }

        /// <summary>
        /// Like CheckPermissionsCommand, this is created only on the path with no default printer,
        /// so it stays null on the other path.
        /// </summary>
        ICommand SetAdapterCommand { get; set; }

        ICommand CheckPermissionsCommand { get; set; }

        IPeripheral _selectedPeripheral;

        /// <summary>
        /// A non-null value calls OnSelectedPeripheral, which queues a reset to null on the main
        /// thread. A null value calls nothing, so the reset does not loop.
        /// </summary>
        public IPeripheral SelectedPeripheral
        {
            get
            {
                return _selectedPeripheral;
            }
            set
            {
                _selectedPeripheral = value;
                if (_selectedPeripheral != null)
                {
                    OnSelectedPeripheral(_selectedPeripheral);
                }
            }
        }

        #endregion

        IDisposable _perifDisposable;
        IDisposable _scanDisposable;
        IDisposable _connectedDisposable;
        /// <summary>
        /// Resolved at field initialization, before the constructor body runs, so the Shiny host
        /// must already be set up when this service is constructed.
        /// </summary>
        IBleManager _centralManager = ShinyHost.Resolve<IBleManager>();

        public BlueToothService()
        {
            if (Application.Current.Properties.ContainsKey("DefaultPrinter"))
            {
                string guidName = Application.Current.Properties["DefaultPrinter"].ToString();
                // A connected peripheral matches only when its Name equals the stored
                // "DefaultPrinter" string exactly. A match also stops scanning and clears the
                // selection.
                _connectedDisposable = _centralManager.GetConnectedPeripherals().Subscribe(scanResult =>
                {
                    scanResult.ToList().ForEach(item =>
                    {
                        if (!string.IsNullOrEmpty(item.Name) && item.Name == guidName)
                        {
                            Peripherals.Add(item);
                            _centralManager.StopScan();
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                SelectedPeripheral = null;
                            });
                            _scanDisposable?.Dispose();
                            IsScanning = _centralManager.IsScanning;
                        }
                    });
                    // Disposing inside the callback ends the subscription after the first list of
                    // connected peripherals.
                    _connectedDisposable?.Dispose();
                });
                // Any running scan is stopped first, because the scan below starts only when the
                // manager is not scanning.
                if (_centralManager.IsScanning)
                {
                    _centralManager.StopScan();
                }

                if (_centralManager.Status == AccessState.Available && !_centralManager.IsScanning)
                {
                    _scanDisposable = _centralManager.ScanForUniquePeripherals().Subscribe(scanResult =>
                    {
                        // Results with an empty name are ignored. Each newly added peripheral also
                        // queues a reset of SelectedPeripheral to null.
                        if (!string.IsNullOrEmpty(scanResult.Name) && !Peripherals.Contains(scanResult))
                        {
                            Peripherals.Add(scanResult);
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                SelectedPeripheral = null;
                            });
                        }
                    });
                }
            }
            else
            {
                GetDeviceListCommand = new Command(GetDeviceList);
                SetAdapterCommand = new Command(async () => await SetAdapter());
                CheckPermissionsCommand = new Command(async () => await CheckPermissions());
                // Runs at once, so constructing the service can show a permission alert on
                // Application.Current.MainPage.
                CheckPermissionsCommand.Execute(null);
            }
        }

        async Task CheckPermissions()
        {
            var status = await _centralManager.RequestAccess();

            // Any state other than Available shows the alert and opens the app's settings page.
            // The adapter step runs only when access is granted.
            if (status != AccessState.Available)
            {
                await Application.Current.MainPage.DisplayAlert("Permissions", "You need to have your bluetooth ON to use this app", "Ok");

                AppInfo.ShowSettingsUI();
    }
            else
            {
                SetAdapterCommand.Execute(null);
            }
        }

        async Task SetAdapter()
        {
            // Read once before any attempt to power the adapter on.
            bool poweredOn = _centralManager.Status == AccessState.Available ? true : false;

            if (!poweredOn)
            {
                if (!_centralManager.TrySetAdapterState(true))
                {
                    await Application.Current.MainPage.DisplayAlert("Cannot change bluetooth adapter state", "", "Ok");
                }
            }

            // Because poweredOn was captured before TrySetAdapterState, a successful switch-on
            // here does not load connected devices during this call.
            if (poweredOn)
                GetConnectedDevices();
        }

        #region Scanning

        void GetConnectedDevices()
        {
            // Adds every connected peripheral with a non-empty name, then disposes after the first
            // emission. A running scan is stopped afterwards.
            _connectedDisposable = _centralManager.GetConnectedPeripherals().Subscribe(scanResult =>
            {
                scanResult.ToList().ForEach(item =>
                {
                    if (!string.IsNullOrEmpty(item.Name))
                    {
                        Peripherals.Add(item);
                    }
                });
                _connectedDisposable?.Dispose();
            });
            if (_centralManager.IsScanning)
            {
                _centralManager.StopScan();
            }
        }

        /// <summary>
        /// Ends the scan subscription and refreshes IsScanning. The selection is cleared
        /// asynchronously on the main thread.
        /// </summary>
        void OnSelectedPeripheral(IPeripheral peripheral)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                SelectedPeripheral = null;
            });
            _scanDisposable?.Dispose();
            IsScanning = _centralManager.IsScanning;
        }

        /// <summary>
        /// Works as a toggle. If the manager is scanning, only the subscription is disposed. If the
        /// manager is available and idle, a new unique-peripheral scan starts.
        /// </summary>
        void GetDeviceList()
        {
            if (_centralManager.IsScanning)
            {
                _scanDisposable?.Dispose();
            }
            else if (_centralManager.Status == AccessState.Available && !_centralManager.IsScanning)
            {
                _scanDisposable = _centralManager.ScanForUniquePeripherals().Subscribe(scanResult =>
                {
                    if (!string.IsNullOrEmpty(scanResult.Name) && !Peripherals.Contains(scanResult))
                    {
                        Peripherals.Add(scanResult);
                    }
                });
            }

            IsScanning = _centralManager.IsScanning;
        }

        #endregion

        #region Printing

        /// <summary>
        /// Returns false when Business is null, when no peripheral is passed or registered, or when
        /// any exception is thrown. It tries Connect once, then checks IsConnected again.
        /// </summary>
        public bool IsConnected(IPeripheral per = null)
        {
            bool isConnected = false;

            try
            {
                if (GlobalVariables.Instance.Business != null)
                {
                    if (per == null)
                        per = DependencyService.Get<BlueToothDeviceViewModel>().Peripheral;
                    if (per != null)
                    {
                        if (!per.IsConnected())
                            per.Connect(null);
                        if (per.IsConnected())
                            isConnected = true;
                    }
                }
            }
            catch (Exception)
            {

            }
            return isConnected;
        }

        /// <summary>
        /// Writes only to a characteristic that can write but cannot read or notify. The method
        /// returns true only if such a characteristic is reported before the 50 ms delay ends.
        /// </summary>
        public async Task<bool> ConnectAndPrintAsync(byte[] bytesToPrint, bool split)
        {
            bool isPrint = false;
            try
            {
                IEnumerable<byte[]> splits = null;

                var per = DependencyService.Get<BlueToothDeviceViewModel>().Peripheral;
                if (per != null)
                {
                    if (!per.IsConnected())
                        per.Connect(null);

                    // IsConnected(per) makes a second Connect attempt if the first one did not
                    // leave the peripheral connected.
                    if (IsConnected(per))
                    {
                        if (split)
                        {
                            // The payload is cut with the project's Split extension, passing 50.
                            splits = bytesToPrint.Split(50);
                            _perifDisposable = per.WhenAnyCharacteristicDiscovered().Subscribe(characteristic =>
                            {
                                if (characteristic.CanWrite() && !characteristic.CanRead() && !characteristic.CanNotify())
                                {
                                    // Set inside the subscription callback. The method's return
                                    // value depends on whether this callback has run by the time
                                    // the delay finishes.
                                    isPrint = true;
                                    foreach (var x in splits)
                                    {
                                        if (characteristic != null)
                                        {
                                            // Each write is started without waiting for it to
                                            // finish. Results and errors are discarded.
                                            characteristic.Write(x, true).Subscribe(result =>
                                            {
                                            }, exception => { });
                                        }
                                    }
                                    // Disposing here means only the first qualifying
                                    // characteristic receives the data.
                                    _perifDisposable.Dispose();
                                }
                            });
                            // After 50 ms the method returns whatever isPrint holds. A
                            // characteristic discovered later can still be written to after the
                            // method has returned false.
                            await Task.Delay(TimeSpan.FromMilliseconds(50));
                        }
                        else
                        {
                            _perifDisposable = per.WhenAnyCharacteristicDiscovered().Subscribe(characteristic =>
                            {
                                if (characteristic.CanWrite() && !characteristic.CanRead() && !characteristic.CanNotify())
                                {
                                    isPrint = true;
                                    if (characteristic != null)
                                    {
                                        characteristic.Write(bytesToPrint, true).Subscribe(result =>
                                        {
                                        }, exception => { });
                                    }
                                    _perifDisposable.Dispose();
                                }
                            });
                            await Task.Delay(TimeSpan.FromMilliseconds(50));
                        }
                    }
                    else
                    {
                        // Shown only when the peripheral could not be connected. The method then
                        // returns false.
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "please connect bluetooth device first!", "Ok");
                    }
                }
            }
            catch (Exception)
            {

            }

            return isPrint;
        }

        #endregion
    }
}
