/*
 * Models a sale invoice as plain data: header totals, customer, location, register and user, plus
 * lists of line items, discounts, tenders, electronic tenders and product notes, all of which the
 * constructor starts empty. ItemCount derives a unit count from the line items. It relies on each
 * InvoiceItem's SoldUnit, which is derived from the SoldAs code string, to decide how a line
 * counts. Money is held as decimal, while the location, register and user identifiers are strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonModel.Enums;
using Newtonsoft.Json;

namespace CommonModel.Entities.SaleProcessing
{
    public class CRSInvoices
    {
        public CRSInvoices()
        {
            Discounts = new List<CRSDiscount>();
            InvoiceItems = new List<InvoiceItem>();
            Tenders = new List<Tender>();
            ElectronicTenders = new List<ElectronicTender>();
            ProductNotes = new List<ProductNote>();
        }
        public string PartitionKey { get; set; }
        public decimal LoyaltyAward { get; set; }
        public decimal TaxableTotals { get; set; }
        public decimal NonTaxableTotals { get; set; }
        public DateTime Started { get; set; }
        public DateTime Ended { get; set; }
        public DateTime Dated { get; set; }
        public decimal TenderedAmount { get; set; }
        public decimal TotalPaid { get; set; }
        public decimal Change { get; set; }
        public bool PaymentFinalized { get; set; }
        public int TotalSaleItems { get; set; }
        public int TotalVoidItems { get; set; }
        public List<InvoiceItem> InvoiceItems { get; set; }
        public List<CRSDiscount> Discounts { get; set; }
        public List<Tender> Tenders { get; set; }
        public decimal SubTotal { get; set; }
        public decimal TaxRate { get; set; }
        public decimal SalesTax { get; set; }
        public List<ProductNote> ProductNotes { get; set; }
        public decimal GrandTotal { get; set; }
        public decimal Discount { get; set; }
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// Customer Id
        /// </summary>
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPhone { get; set; }
        public string LocationId { get; set; }
        public string LocationName { get; set; }
        public string RegisterId { get; set; }
        public string RegisterName { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Determiend the Sale is a Return Sale or Normal Sale
        /// </summary>
        public bool IsReturned { get; set; }

        public bool TaxExempt { get; set; }
        public bool IsCustomerOver18 { get; set; }
        public bool IsCustomerOver21 { get; set; }
        public PostedStatus PostedStatus { get; set; }
        public TransactionType InvoiceType { get; set; }
        public List<ElectronicTender> ElectronicTenders { get; set; }
        /// <summary>
        /// Counts units on the invoice, skipping void lines: a line sold by weight counts as 1
        /// whatever its Qty, and other lines add their Qty as a whole number. Example: a weight
        /// line with Qty 2.5, a quantity line with Qty 3 and a void line with Qty 5 give 1 + 3 = 4.
        /// </summary>
        public int ItemCount
        {
            get
            {
                // A null InvoiceItems list, a Qty beyond int range or an overflowing checked Sum
                // throws here, and any such failure yields 0 instead of an error.
                try
                {
                    // Convert.ToInt32 on a decimal rounds to nearest with halves to even, so a Qty
                    // of 2.5 adds 2 and 3.5 adds 4; the line items are enumerated once per pass.
                    return Convert.ToInt32(InvoiceItems.Where(x => x.Type != TransactionType.Void && x.SoldUnit == SellAs.Weight).Count())
                         + Convert.ToInt32(InvoiceItems.Where(x => x.Type != TransactionType.Void && x.SoldUnit != SellAs.Weight).Sum(x=>Convert.ToInt32(x.Qty)));
                }
                catch (Exception)
                { return 0; }
            }
        }
    }

    public class InvoiceItem
    {
        /// <summary>
        /// Only Discounts is created here; SellQuantity starts at 0, which matches neither Single
        /// nor Case.
        /// </summary>
        public InvoiceItem() { Discounts = new List<CRSDiscount>(); }
        public decimal LineTax { get; set; }
        public decimal LineDiscount { get; set; }
        public decimal LineTotal { get; set; }
        public decimal Subtotal { get; set; }
        public bool IsTaxable { get; set; }
        /// <summary>
        /// Newtonsoft.Json reads and writes this property under the name InvoiceType instead of
        /// Type.
        /// </summary>
        [JsonProperty("InvoiceType")]
        public TransactionType Type { get; set; }
        public decimal LinePrice { get; set; }
        public string UOMId { get; set; }
        public string SoldAs { get; set; }
        public decimal Cost { get; set; }
        public decimal TaxRate { get; set; }
        public decimal Tax { get; set; }
        public decimal Discount { get; set; }
        public decimal CaseQty { get; set; }
        public List<CRSDiscount> Discounts { get; set; }
        public SellQuantity SellQuantity { get; set; }
        public decimal Price { get; set; }
        public string Image { get; set; }
        public string ItemName { get; set; }
        public string SKUCode { get; set; }
        public string ItemId { get; set; }
        /// <summary>
        /// Joins ItemId and SKUCode with a comma; a null part becomes empty, so ItemId "7" with a
        /// null SKUCode gives "7,".
        /// </summary>
        public string ItemSKUCode { get { return $"{ItemId},{SKUCode}"; } }
        public string CategoryId { get; set; }
        public string DepartmentId { get; set; }
        public string InvoiceNumber { get; set; }
        public long InvoiceItemId { get; set; }
        public decimal Qty { get; set; }
        /// <summary>
        /// Maps the SoldAs code string to a SellAs value: three fixed codes choose Quantiry, Weight
        /// or Price, and null or any other string falls back to Quantiry, so PerCase is never
        /// returned here.
        /// </summary>
        public SellAs SoldUnit
        {
            get
            {
                SellAs dj = SellAs.Quantiry;
                switch (SoldAs)
                {

                    case "1624274957598":
                        dj = SellAs.Quantiry;
                        break;
                    case "1624274957597":
                        dj = SellAs.Weight;
                        break;
                    case "1624274957596":
                        dj = SellAs.Price;
                        break;
                    default:
                        dj = SellAs.Quantiry;
                        break;
                }

                return dj;
            }
        }
    }
    /// <summary>
    /// Members start at 1, so a default SellAs of 0 has no name. Aliases share numbers, PerEach
    /// with Quantiry and PerPound and Unit with Weight, so Weight checks such as ItemCount's also
    /// match them.
    /// </summary>
    public enum SellAs
    {
        Quantiry = 1,
        Price = 2,
        Weight = 3,
        PerCase = 4,
        // Other names for the same kinds.
        PerEach = Quantiry,
        PerPound = Weight,
        Unit = Weight
    }
    public enum SellQuantity
    {
        Single = 1,
        Case = 2
    }
    public class ProductNote
    {
        public string SKUCode { get; set; }
        public string ItemName { get; set; }
        public string Note { get; set; }
    }

}
