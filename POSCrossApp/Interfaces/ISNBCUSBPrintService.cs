namespace POSCrossApp.Interfaces
{
    /// <summary>
    /// Defines the <see cref="ISNBCUSBPrintService" />.
    /// </summary>
    public interface ISNBCUSBPrintService
    {
        /// <summary>
        /// OpenDevice and CloseDevice report success as a bool.
        /// </summary>
        bool OpenDevice();

        bool CloseDevice();

        /// <summary>
        /// Takes both raw bytes and a file path.
        /// </summary>
        void Print(byte[] bytes, string path);
    }
}
