/*
 * Declares a network printer connection check and raw byte printing.
 */
namespace POSCrossApp.Interfaces
{
    public interface IPrintService
    {
        bool IsNetworkPrinterConnected();

        void PrintOverNetwork(byte[] lines, bool isInit = false);
    }
}
