/*
 * Collects what a printed receipt needs: business, location and register details, cashier and
 * customer, totals and tax, timing, payment state, and the item, discount, tender and note lists.
 */
using System;
using System.Collections.Generic;
using CommonModel.Entities.SaleProcessing;
using CommonModel.Enums;

namespace POSCrossApp.Models;

public class InvoicePrintModel
{
    /// <summary>
    /// All five lists start empty so a receipt with no items, discounts, tenders or notes can be
    /// built without null checks.
    /// </summary>
    public InvoicePrintModel()
    {
        Discounts = new List<CRSDiscount>();
        InvoiceItems = new List<InvoiceItem>();
        Tenders = new List<Tender>();
        ElectronicTenders = new List<ElectronicTender>();
        ProductNotes = new List<ProductNote>();
    }

    public List<ProductNote> ProductNotes { get; set; }
    public bool IsReprint { get; set; }
    public string LocationAddress { get; set; }
    public string LocationZip { get; set; }
    public string FooterText { get; set; }
    public string BusinessName { get; set; }

    public string LocationPhone { get; set; }
    public string InvoiceNumber { get; set; }
    /// <summary>
    /// Time and Date are held as strings, apart from the Started, Ended and Dated timestamps.
    /// </summary>
    public string Time { get; set; }
    public string Date { get; set; }
    public string UserName { get; set; }

    public string CustomerName { get; set; }
    public string CustomerPhone { get; set; }

    public string LocationName { get; set; }
    public string RegisterName { get; set; }
    public string LocationId { get; set; }
    public string RegisterId { get; set; }
    public string CustomerId { get; set; }
    public string UserId { get; set; }

    public bool IsReturned { get; set; }
    public decimal Discount { get; set; }
    public bool TaxExempt { get; set; }
    public PostedStatus PostedStatus { get; set; }
    public TransactionType InvoiceType { get; set; }
    public decimal GrandTotal { get; set; }
    public decimal SubTotal { get; set; }
    public decimal SalesTax { get; set; }
    public decimal TaxRate { get; set; }
    public decimal LoyaltyAwared { get; set; }
    public decimal TaxableTotals { get; set; }
    public decimal NonTaxableTotals { get; set; }
    public DateTime Started { get; set; }
    public DateTime Ended { get; set; }
    public DateTime Dated { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal Change { get; set; }
    public bool PaymentFinalized { get; set; }

    /// <summary>
    /// Counts invoice lines, not units sold: two lines with quantities 3 and 1 give 2; if
    /// InvoiceItems has been set to null the count is 0.
    /// </summary>
    public int ItemCount =>
        InvoiceItems?.Count ?? 0;

    public List<InvoiceItem> InvoiceItems { get; set; }
    public List<CRSDiscount> Discounts { get; set; }
    public List<Tender> Tenders { get; set; }
    public List<ElectronicTender> ElectronicTenders { get; set; }
}
