/*
 * Holds one invoice's status, people, place, time, money totals and receipt link, and derives from
 * PostedStatus and TransactionType which actions its row offers.
 */
using System.Collections.Generic;
using CommonModel.Enums;

namespace POSCrossApp.Models
{
    /// <summary>
    /// One row of the invoice lists. Actions follows the order InvoiceViewModel.Action reads the
    /// chosen index in.
    /// </summary>
    public class PurchaseHistory
    {
        public string InvoiceNumber { get; set; }
        public PostedStatus PostedStatus { get; set; }
        public TransactionType TransactionType { get; set; }
        public string Cashier { get; set; }
        public string Customer { get; set; }
        public string Date { get; set; }
        public string Time { get; set; }
        public string Location { get; set; }
        public string Register { get; set; }
        public decimal SubTotal { get; set; }
        public decimal Discount { get; set; }
        public decimal SalesTax { get; set; }
        public decimal Purchase { get; set; }
        public decimal Payment { get; set; }
        public decimal LoyaltyAward { get; set; }
        public string ReceiptURL { get; set; }

        /// <summary>
        /// Built anew on each read, so it follows the current status. Indexes shift between lists:
        /// Print is at 1 for a posted sale but at 2 for a posted return.
        /// </summary>
        public List<string> Actions
        {
            get
            {
                // Draft is tested first, so a draft offers Detail and Continue whatever its type.
                if (PostedStatus == PostedStatus.Draft)
                    return new List<string> { "Detail", "Continue" };
                if (PostedStatus == PostedStatus.Posted && TransactionType == TransactionType.Sale)
                    return new List<string> { "Detail", "Print", "Preview" };
                if (PostedStatus == PostedStatus.Posted && TransactionType == TransactionType.Return)
                    return new List<string> { "Detail", "Return", "Print", "Preview" };
                // Any other status, or a posted type that is neither sale nor return, offers
                // Detail only.
                return new List<string> { "Detail" };
            }
        }
    }
}
