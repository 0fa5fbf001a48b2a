/*
 * Records one cash drawer event: its amount, kind, date, time of day, user and reason, with links
 * to an invoice and a payout detail.
 */
using System;

namespace CommonModel.Entities.SaleProcessing
{
    public enum CashDrawerType
    {
        Sale = 1,
        Refund = 2,
        Payout = 3,
        CashDrop = 4,
        NoSale = 5,
        // Other names for the same kinds.
        CASH_DROP = CashDrop,
        /// <summary>
        /// Shares 3 with Payout. No member uses 0, which is the Type of a new CashDrawer until
        /// assigned.
        /// </summary>
        CASH_DRAWER = Payout
    }

    public class CashDrawer
    {
        public string PartitionKey { get; set; }
        public string CashDrawerId { get; set; }
        public string LocationId { get; set; }
        public string RegisterId { get; set; }
        public decimal Amount { get; set; }
        public CashDrawerType Type { get; set; }
        public DateTime Dated { get; set; }
        public TimeSpan Time { get; set; }
        public string UserId { get; set; }
        public string Reason { get; set; }
        public string InvoiceNumber { get; set; }
        public string PayoutDetail { get; set; }
    }
}
