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
        public string PartitionKey { get; set; }
        public string InvoiceNumber { get; set; }
        public string InvoiceRefNumber { get; set; }
        public string InvoiceType { get; set; }
        public TenderType TenderType { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public decimal Amount { get; set; }
        public decimal Balance { get; set; }
        public decimal ChangeDue { get; set; }
        public decimal CashBack { get; set; }
        public DateTime Date { get; set; }
        public DateTime Timestamp { get; set; }
        public string Description { get; set; }
        public double Quantity { get; set; }
        public string Unit { get; set; }
        public string CardType { get; set; }
        public string AuthorizationCode { get; set; }
        public string TransactionNumber { get; set; }
        public string AccountId { get; set; }
        public string AccountRefNumber { get; set; }
        public string AccountType { get; set; }
        public string OtherAccountType { get; set; }
        public string AccountName { get; set; }
        public string AccountNumber { get; set; }
        public string BankName { get; set; }
        public string BranchName { get; set; }
        public string ChequeApproval { get; set; }
        public string ChequeDetails { get; set; }
        public string ApprovedBy { get; set; }
        public bool Billable { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string CurrencyCode { get; set; }
        public bool IsCashTypeCurrency { get; set; }
        public decimal TenderedCurrency { get; set; }
        public decimal TenderedCurrencyRate { get; set; }
        public decimal TenderCurrencyRate { get; set; }
        public CreditCardTender CreditCardTender { get; set; }
        public object CreditCardPayment { get; set; }
        public string CreditPartitionKey { get; set; }
        public string CustomerPartitionKey { get; set; }
        public string DeviceNumber { get; set; }
        public string DevicePartitionKey { get; set; }
        public string DrawerId { get; set; }
        public string EchoData { get; set; }
        public decimal FinancialCost { get; set; }
        public string HostCaption { get; set; }
        public bool IsPMSApplicable { get; set; }
        public bool IsLoyalty { get; set; }
        public LoyaltyDetails LoyaltyDetails { get; set; }
        public int Points { get; set; }
        public decimal PointsWorth { get; set; }
        public int PointsRedeemed { get; set; }
        public string PaymentCode { get; set; }
        public string PaymentDesc { get; set; }
        public string PaymentType { get; set; }
        public int SequenceNumber { get; set; }
        public string StaffOverride { get; set; }
        public int StaffOverrideId { get; set; }
        public string SubmissionNumber { get; set; }
        public int SubmissionStatus { get; set; }
        public string TranHeader1 { get; set; }
        public string TranHeader2 { get; set; }
        public string TranHeader3 { get; set; }
        public string TranHeader4 { get; set; }
        public string TranTrailor1 { get; set; }
        public string TranTrailor2 { get; set; }
        public string TranTrailor3 { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
    }

    public class CreditCardTender
    {
        public string AccountType { get; set; }
        public string AccountNumber { get; set; }
        public string RetrivalReferenceNumber { get; set; }
        public string AuthorizationCode { get; set; }
        public decimal Amount { get; set; }
    }

    public class LoyaltyDetails
    {
    }

    /// <summary>
    /// A discount recorded on an invoice.
    /// </summary>
    public class Discount
    {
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
