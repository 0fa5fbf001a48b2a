/*
 * Contract for checking a Bluetooth LE peripheral's connection and sending raw bytes to print.
 */
using Shiny.BluetoothLE;
using System.Threading.Tasks;

namespace POSCrossApp.Interfaces
{
    public interface IBlueToothService
    {
        bool IsConnected(IPeripheral pr = null);
        Task<bool> ConnectAndPrintAsync(byte[] bytesToPrint, bool split = true);
    }

}
