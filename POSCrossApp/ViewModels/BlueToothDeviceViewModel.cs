/*
 * Lists Bluetooth LE peripherals through Shiny's BLE manager so the user can pick the register's
 * default printer. Construction runs an access check, then an adapter check, then loads already
 * connected peripherals, and GetDeviceList starts or stops a scan for more. Picking one stores its
 * name in two other view models and closes the modal. ConnectPrinter later keeps a write-only
 * characteristic of a peripheral.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;
using POSCrossApp.Views;
using POSCrossApp.Views.PopUps;
using Shiny;
using Shiny.BluetoothLE;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using ItemTappedEventArgs = Xamarin.Forms.ItemTappedEventArgs;

namespace POSCrossApp.ViewModels
{
    public class BlueToothDeviceViewModel : CrudVMBase
    {
        #region Properties

        public IPeripheral Peripheral { get; set; }

        public bool IsScanning
        {
            get { return _isScanning; }
            set
            {
                _isScanning = value;
                OnPropertyChanged(nameof(IsScanning));
            }
        }

        public ICommand ConnectDeviceCommand { get; set; }

        public ICommand GetDeviceListCommand { get; set; }

        ICommand SetAdapterCommand { get; set; }

        ICommand CheckPermissionsCommand { get; set; }

        public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A non-null value goes to OnSelectedPeripheral, which later sets this back to null; the
        /// null check stops that reset from starting a second pass, so the property acts as a
        /// one-shot selection trigger.
        /// </summary>
        public IPeripheral SelectedPeripheral
        {
            get => _selectedPeripheral;
            set
            {
                _selectedPeripheral = value;
                if (_selectedPeripheral != null)
                {
                    OnSelectedPeripheral(_selectedPeripheral);
                }
            }
        }

        private IBleManager _centralManager = ShinyHost.Resolve<IBleManager>();

        public ObservableCollection<IPeripheral> Peripherals { get; set; } = new ObservableCollection<IPeripheral>();

        #endregion

        #region IDisposible
        private IDisposable _perifDisposable;
        private bool _isScanning;
        private IGattCharacteristic _savedCharacteristic;
        private IDisposable _scanDisposable;
        private IDisposable _connectedDisposable;
        private IPeripheral _selectedPeripheral;

        #endregion

        /// <summary>
        /// The async access check starts here without being awaited, so the constructor returns
        /// before Peripherals is filled.
        /// </summary>
        public BlueToothDeviceViewModel()
        {
            GetDeviceListCommand = new Command(GetDeviceList);
            SetAdapterCommand = new Command(async () => await SetAdapter());
            CheckPermissionsCommand = new Command(async () => await CheckPermissions());

            CheckPermissionsCommand.Execute(null);
        }

        private async Task CheckPermissions()
        {
            var access = await _centralManager.RequestAccess();
            // Only Denied stops the chain, with an alert and the app's settings page; any other
            // state moves on to SetAdapter.
            if (access == AccessState.Denied)
            {
                await App.Current.MainPage.DisplayAlert("Alert", "Please make sure bluetooth is on.", "Ok");
                AppInfo.ShowSettingsUI();
            }
            else
            {
                SetAdapterCommand.Execute(null);
            }
        }

        private async Task SetAdapter()
        {
            // Availability is read once, before trying to turn the adapter on, so if it was off,
            // connected devices are not loaded in this call even when TrySetAdapterState succeeds.
            var isAvailable = _centralManager.Status == AccessState.Available;
            if (!isAvailable && (!_centralManager.TrySetAdapterState(true)))
            {
                System.Console.WriteLine("Cannot change bluetooth adapter state");
            }

            if (isAvailable)
            {
                GetConnectedDevices();
            }
        }

        private void GetConnectedDevices()
        {
            // Named peripherals from the emitted list are added on the main thread and unnamed
            // ones skipped; the subscription then disposes itself so the list loads once.
            _connectedDisposable = _centralManager.GetConnectedPeripherals().Subscribe(scanResult =>
            {
                scanResult.ToList()
                    .ForEach(item =>
                    {
                        if (!String.IsNullOrEmpty(item.Name))
                        {
                            Device.BeginInvokeOnMainThread(() => Peripherals.Add(item));
                        }
                    });
                _connectedDisposable?.Dispose();
            });

            if (_centralManager.IsScanning)
            {
                _centralManager.StopScan();
            }
        }

        private void OnSelectedPeripheral(IPeripheral peripheral)
        {
            // This block runs on the main thread because it clears the bound selection, updates
            // other view models and navigates; the scan disposal below does not wait for it.
            Device.BeginInvokeOnMainThread(async () => {
                Peripheral = peripheral;
                SelectedPeripheral = null;
                // Both the settings register and the register being edited in business setup get
                // the name, and each view model then raises all its members so bound views
                // refresh.
                DependencyService.Get<SettingViewModel>().Register.DefaultPrinter.PrinterName = Peripheral.Name;
                DependencyService.Get<BusinessSetupViewModel>().AddEditRegister.DefaultPrinter.PrinterName = Peripheral.Name;
                DependencyService.Get<BusinessSetupViewModel>().PerformAction(BusinessSetupPageActions.RaiseAllMembers);
                DependencyService.Get<SettingViewModel>().PerformAction(SettingPageActions.RaiseAllMembers);
                await DependencyService.Get<INavigationService>().GoBackModal(false);
            });
            _scanDisposable?.Dispose();
            IsScanning = _centralManager.IsScanning;
        }

        public void StopScanning()
        {
            // Disposing the scan subscription ends the scan; IsScanning is then re-read from the
            // manager rather than set to false.
            if (_centralManager.IsScanning)
            {
                _scanDisposable?.Dispose();
            }

            IsScanning = _centralManager.IsScanning;
        }

        private void GetDeviceList()
        {
            // Works as a toggle: a running scan is stopped; otherwise a scan starts only while the
            // adapter is available.
            if (_centralManager.IsScanning)
            {
                _scanDisposable?.Dispose();
            }
            else if (_centralManager.Status == AccessState.Available && !_centralManager.IsScanning)
            {
                _scanDisposable = _centralManager.ScanForUniquePeripherals().Subscribe(scanResult =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Unnamed peripherals are ignored and Contains blocks duplicates; the
                        // check and the add run on the main thread, like the other additions to
                        // Peripherals.
                        if ((!string.IsNullOrEmpty(scanResult.Name)) && (!Peripherals.Contains(scanResult)))
                        {
                            Peripherals.Add(scanResult);
                        }
                    });
                });
            }
            IsScanning = _centralManager.IsScanning;
        }

        //Connect Printer
        public void ConnectPrinter(IPeripheral selectedPeripheral)
        {
            // For a named Bluetooth default printer, the argument is replaced by the first listed
            // peripheral with exactly that name; with no match, or no peripheral given, the method
            // returns without connecting.
            if ((GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterType == Models.RealmModels.PrinterType.Bluetooth) && (!string.IsNullOrWhiteSpace(GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterName)))
            {
                selectedPeripheral = Peripherals.Where(x => x.Name == GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterName).FirstOrDefault();
            }

            if (selectedPeripheral == null)
            {
                return;
            }

            if (selectedPeripheral.IsConnected() == false)
            {
                selectedPeripheral.Connect();
            }

            // The first discovered characteristic that can be written but neither read nor
            // notified is kept, and the watch is then disposed so later matches are ignored.
            _perifDisposable = selectedPeripheral.WhenAnyCharacteristicDiscovered().Subscribe(
                 characteristic =>
                 {
                     if (characteristic.CanWrite() && !characteristic.CanRead() && !characteristic.CanNotify())
                     {
                         _savedCharacteristic = characteristic;
                         _perifDisposable.Dispose();
                     }
                 });
        }
    }
}
