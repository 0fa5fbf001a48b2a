using System;
using CommonModel.Enums;

namespace CommonModel.Entities.SaleProcessing
{
    /// <summary>
    /// A discount applied to an invoice or to one of its lines.
    /// </summary>
    public class CRSDiscount
    {
        public DiscountType DiscountType { get; set; }
        public decimal Value { get; set; }
        public decimal Percent { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// One payment taken on an invoice.
    /// </summary>
    public class Tender
    {
        public string Id { get; set; }
        public string InvoiceNumber { get; set; }
        public TenderType TenderType { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public decimal Amount { get; set; }
        public decimal Balance { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// The card terminal's answer to an approved card transaction; its names are the reply's keys.
    /// </summary>
    public class ElectronicTender
    {
        public string Id { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan Time { get; set; }
        public string TranCode { get; set; }
        public string CardType { get; set; }
        public decimal Purchase { get; set; }
        public decimal? Authorize { get; set; }
        public string AcqRefData { get; set; }
        public string RefNo { get; set; }
        public string InvoiceNo { get; set; }
        public string RecordNo { get; set; }
        public string AuthCode { get; set; }
        public string AcctNo { get; set; }
        public string CVM { get; set; }
        public string Receipt { get; set; }
        public string Signature { get; set; }
    }
}
