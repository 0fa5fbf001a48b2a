using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// Description: A realm model for the Tax local database
    /// </summary>
    public class TaxConfig : RealmObject
    {
        /// <summary>
        ///  Description: A property for the location name
        /// </summary>
        public string LocationName { get; set; }
        /// <summary>
        ///  Description: A property for the tax1
        /// </summary>
        public decimal Tax1 { get; set; }
        /// <summary>
        /// Description: A property for the tax2
        /// </summary>
        public decimal Tax2 { get; set; }
        /// <summary>
        /// Description: A property for the tax3
        /// </summary>
        public decimal Tax3 { get; set; }
        /// <summary>
        ///  Description: A property for the allow tax free week
        /// </summary>
        public bool AllowTaxFreeWeek { get; set; }
        /// <summary>
        ///  Description: A property for the tax free week start date
        /// </summary>
        public string TaxFreeWeekStartDate { get; set; }
        /// <summary>
        ///  Description: A property for the tax free week end date
        /// </summary>

        public string TaxFreeWeekEndDate { get; set; }
    }
}
