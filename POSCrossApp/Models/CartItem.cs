/*
 * Represents one line in the sales cart: item and SKU identity, stock and tax flags, quantity and
 * prices, and attached discounts. It derives from BaseModel and raises change notifications only
 * for Qty, DiscountTax and LinePrice, so only those three update bindings when set. Computed
 * members build a combined item-SKU key, expose the invoice line id and translate the SoldAs code
 * into a SellAs unit.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommonModel.Entities.SaleProcessing;
using CommonModel.Enums;
using POSCrossApp.ViewModels;

namespace POSCrossApp.Models;

public class CartItem: BaseModel
{
    private decimal _qty;
    private decimal _linePrice;
    private ObservableCollection<DiscountTax> _discountTax;

    /// <summary>
    /// Both discount collections start empty so callers can add to them without null checks.
    /// </summary>
    public CartItem()
    {
        Discounts = new List<CRSDiscount>();
        DiscountTax = new ObservableCollection<DiscountTax>();
    }

    /// <summary>
    /// Comma-joined key: ItemId "42" and SKUCode "B7" give "42,B7"; a null part becomes empty, as
    /// in ",B7".
    /// </summary>
    public string ItemSKUId => ItemId+","+ SKUCode;
    public decimal ItemQuantity { get; set; }
    public bool TrackStock{ get; set; }
    public bool AllowNegativeStock{ get; set; } 
    public string DepartmentId { get; set; }
    public string CategoryId { get; set; }
    public bool IsTaxable { get; set; }

    public string SKUCode { get; set; }
    public long Id { get; set; }
    /// <summary>
    /// The invoice line of this cart line is keyed by the cart line's Id.
    /// </summary>
    public long InvoiceItemId => Id;
    public string InvoiceNumber { get; set; }
    public string ItemName { get; set; }
    public string ItemImage { get; set; }
    public string Image { get; set; }
    public string ItemId { get; set; }
    public decimal Qty
    {
        get => _qty;
        set
        {
            _qty = value;
            OnPropertyChanged("Qty");
        }
    }

    public decimal Price { get; set; }
    public decimal Discount { get; set; }
    public decimal Tax { get; set; }
    public decimal TaxRate { get; set; }
    public decimal Cost { get; set; }
    public decimal CaseQty { get; set; }
    public string SoldAs { get; set; }
    public string ItemSKU { get; set; }
    public string ItemBarcode { get; set; }
    public SellQuantity SellQuantity { get; set; }
    public TransactionType InvoiceType { get; set; }
    public List<CRSDiscount> Discounts { get; set; }
    public ObservableCollection<DiscountTax> DiscountTax
    {
        get => _discountTax;
        set
        {
            // Assigning a new collection replaces the whole instance and notifies, so views rebind
            // to it; adding to the existing collection does not raise this property notification.
            _discountTax = value;
            OnPropertyChanged("DiscountTax");
        }
    }

    public decimal LinePrice
    {
        get => _linePrice;
        set
        {
            _linePrice = value;
            OnPropertyChanged("LinePrice");
        }
    }
    /// <summary>
    /// Maps three known SoldAs codes to PerEach, PerPound and PerCase; any other value, null
    /// included, falls back to PerEach.
    /// </summary>
    public SellAs SoldUnit
    {
        get
        {
            SellAs output;
            switch (SoldAs)
            {
                case "1624274957598":
                    output = SellAs.PerEach;
                    break;
                case "1624274957597":
                    output = SellAs.PerPound;
                    break;
                case "1624274957596":
                    output = SellAs.PerCase;
                    break;
                default:
                    output = SellAs.PerEach;
                    break;
            }

            return output;
        }
    }
}
