/*
 * Holds a fixed table of three secure payment devices, each pairing a name with whether it
 * captures a signature, plus VTI, which holds an IP address and a port as strings.
 */
namespace POSCrossApp.Utilities
{
    public  static class EVMHelper
    {
        public static ElectronicSecureDevice[] ElectronicSecureDevices =
        {
            new ElectronicSecureDevice
            {
                Name = "EMV_LANE3000_DATACAP_E2E",
                SignatureCapture = false
            },
            new ElectronicSecureDevice
            {
                Name = "EMV_LANE5000_DATACAP_E2E",
                SignatureCapture = true
            },
            new ElectronicSecureDevice
            {
                Name = "EMV_LANE7000_DATACAP_E2E",
                SignatureCapture = true
            }
        };
    }

    public class ElectronicSecureDevice
    {
        public string Name { get; set; }
        /// <summary>
        /// True for the second and third table entries, false for the first.
        /// </summary>
        public bool SignatureCapture { get; set; }
    }

    public class VTI
    {
        public string IpAddress { get; set; }
        public string Port { get; set; }
    }

}
