using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// Description: A realm model for the Cash Drawer local database
    /// </summary>
    public class CashDrawerConfig : RealmObject
    {
        /// <summary>
        ///  Description: A property for the location name
        /// </summary>
        public string LocationName { get; set; }
        /// <summary>
        ///  Description: A property for the use cash drawer
        /// </summary>
        public bool UseCashDrawer { get; set; }
        /// <summary>
        ///  Description: A property for the open cash drawer on cash transaction
        /// </summary>
        public bool OpenCashDrawerOnCashTransaction { get; set; }
        /// <summary>
        ///  Description: A property for the open cash drawer cash drop
        /// </summary>
        public bool OpenCashDrawerCashDrop { get; set; }
        /// <summary>
        ///  Description: A property for the open cash drawer on pay out
        /// </summary>
        public bool OpenCashDrawerOnPayOut { get; set; }

    }
}
