// Stands in for Shiny.BluetoothLE: this machine has no Bluetooth adapter, so access is NotSupported and nothing is found.
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Shiny.BluetoothLE
{
    public class ConnectionConfig
    {
    }

    public class GattCharacteristicResult
    {
    }

    public interface IGattCharacteristic
    {
        bool CanWrite();

        bool CanRead();

        bool CanNotify();

        IObservable<GattCharacteristicResult> Write(byte[] data, bool withResponse);
    }

    public interface IPeripheral
    {
        string Name { get; }

        bool IsConnected();

        void Connect(ConnectionConfig config = null);

        IObservable<IGattCharacteristic> WhenAnyCharacteristicDiscovered();
    }

    public interface IBleManager
    {
        AccessState Status { get; }

        bool IsScanning { get; }

        Task<AccessState> RequestAccess();

        IObservable<IEnumerable<IPeripheral>> GetConnectedPeripherals();

        IObservable<IPeripheral> ScanForUniquePeripherals();

        void StopScan();

        bool TrySetAdapterState(bool enable);
    }

    class BleManager : IBleManager
    {
        public AccessState Status => AccessState.NotSupported;

        public bool IsScanning => false;

        public Task<AccessState> RequestAccess() => Task.FromResult(AccessState.NotSupported);

        public IObservable<IEnumerable<IPeripheral>> GetConnectedPeripherals() => Observable.Empty<IEnumerable<IPeripheral>>();

        /// <summary>
        /// The scan completes at once with no peripherals, whereas Shiny's scan keeps emitting
        /// until it is stopped or unsubscribed.
        /// </summary>
        public IObservable<IPeripheral> ScanForUniquePeripherals() => Observable.Empty<IPeripheral>();

        public void StopScan() { }

        public bool TrySetAdapterState(bool enable) => false;
    }
}
