using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// Description: A realm model for the Printing local database
    /// </summary>
    public class PrintingConfig : RealmObject
    {
   
        /// <summary>
        ///  Description: A property for the location name
        /// </summary>
        public string LocationName { get; set; }
        /// <summary>
        ///  Description: A property for the enable reciept printing
        /// </summary>
        public bool EnableRecieptPrinting { get; set; }
        /// <summary>
        ///  Description: A property for the enable electric payment printing
        /// </summary>
        public bool EnableElectricPaymentPrinting { get; set; }
        /// <summary>
        ///  Description: A property for the enable cash drop printing
        /// </summary>
        public bool EnableCashDropPrinting { get; set; }
        /// <summary>
        ///  Description: A property for the enable pay out printing
        /// </summary>
        public bool EnablePayOutPrinting { get; set; }
        /// <summary>
        ///  Description: A property for the is show void items on reciept
        /// </summary>
        public bool IsShowVoidItemsOnReciept { get; set; }
        /// <summary>
        ///  Description: A property for the footer text
        /// </summary>
        public string FooterText { get; set; }
    }
}
