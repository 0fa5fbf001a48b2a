using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// Description: A realm model for the Cash Handling local database
    /// </summary>
    public class CashHandlingConfig : RealmObject
    {
        /// <summary>
        /// Description: A property for the location name
        /// </summary>
        public string LocationName { get; set; }
        /// <summary>
        /// Description: A property for the cash void limit
        /// </summary>
        public decimal CashVoidLimit { get; set; }
        /// <summary>
        /// Description: A property for the max discount percentage
        /// </summary>
        public decimal MaxDiscountPer { get; set; }
        /// <summary>
        /// Description: A property for the max discount flat
        /// </summary>
        public decimal MaxDiscountFlat { get; set; }
        /// <summary>
        /// Description: A property for the max line item price
        /// </summary>
        public decimal MaxLineItemPrice { get; set; }
        /// <summary>
        /// Description: A property for the allow item discount
        /// </summary>

        public bool AllowItemDiscount { get; set; }
        /// <summary>
        /// Description: A property for the allow invoice discount
        /// </summary>

        public bool AllowInvoiceDiscount { get; set; }
        /// <summary>
        /// Description: A property for the override item discount if invoice discount
        /// </summary>
        public bool OverrideItemDiscountIfInvoiceDiscount { get; set; }
        /// <summary>
        /// Base address of the customer-facing display's queue; discount notices are posted there.
        /// </summary>
        public string CFDQendpoint { get; set; }
    }
}
