/*
 * Holds the merchant, terminal, device and network settings used for EMV and gift requests as
 * public mutable fields. SetEndPoint turns the address, port and SSL flag into the transaction
 * URL. Text fields start as empty strings rather than null, except LaneID and OperatorID, which
 * start as "1".
 */
namespace QUANENO
{
    public class ConfigurationData
    {
        public bool IsDeviceSignatureCapable;
        public bool IsDevicePrintCapable;

        public EMVMethod EMVType { get; set; }                      
        /// <summary>
        /// Set only by SetEndPoint, so call that after IpAddress, IpPort and USE_SSL are filled in.
        /// </summary>
        public string CompleteHTTPEndPoint { get; private set; }
        public string NetEPayServer = string.Empty;
        public string MerchantId = string.Empty;
        public string ComPort = string.Empty;
        public string SecureDevice = string.Empty;
        public string IpPort = string.Empty;
        public bool USE_SSL;
        public string UserTrace = string.Empty;
        public string TerminalID = string.Empty;
        public string LaneID = "1";
        public string OperatorID = "1";
        /// <summary>
        /// The private setter makes this read-only to callers, and it starts as "Allow".
        /// </summary>
        public string PartialAuth { get; private set;} = "Allow";
       

        //Gift    
        public string GiftEPayServer = string.Empty;
        public string GiftEPayIpPort = string.Empty;
        public string GiftEPaySecureDevice = string.Empty;

        public string Question = string.Empty;
        public string IpAddress = string.Empty;
        public string POSPackageID = string.Empty;

        

        public ConfigurationData()
        {

        }
        public void SetEndPoint()
            {

            // Uses https when USE_SSL is set, http otherwise.
            if (USE_SSL == false)
            {
                CompleteHTTPEndPoint = "http://" + IpAddress + ":" + IpPort + "/ProcessEMVTransaction/";
            }
            else
            {
                CompleteHTTPEndPoint = "https://" + IpAddress + ":" + IpPort + "/ProcessEMVTransaction/";
            }
        }
    }
}
