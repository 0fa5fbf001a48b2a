using POSCrossApp.Models.RealmModels;

namespace POSCrossApp.Models
{
    /// <summary>
    /// A product as the product lists and searches return it: the stored Product's fields plus
    /// those only the lists carry.
    /// </summary>
    public class ProductItem : Product
    {
        public string Id { get; set; }
        public string ShortName { get; set; }
        public string Textline1 { get; set; }
        public string ProductCategoryId { get; set; }
        public string FunctionCategoryId { get; set; }
        public bool AlwaysPopulateStock { get; set; }
        public string StockGroups { get; set; }
        public string Icon { get; set; }
        public string ImageUrl { get; set; }
        public int Order { get; set; }
        public string ItemSKU { get; set; }
        public string ItemSKUTypeName { get; set; }
        public string Custom1 { get; set; }
        public string Custom3 { get; set; }
        public string DocumentTypeId { get; set; }
        public string DocumentLedger { get; set; }
        public string PH { get; set; }
        public string BOM { get; set; }
        public string DeviceNumber { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal DiscountPercentage { get; set; }
        public decimal DiscountQty { get; set; }
        public string DiscountType { get; set; }
        public bool IsAssignColor { get; set; }
        public System.DateTimeOffset Modified { get; set; }
    }
}
