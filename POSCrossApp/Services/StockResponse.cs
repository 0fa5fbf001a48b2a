/*
 * Plain record of one item's id, SKU code and decimal quantity.
 */
using Newtonsoft.Json;

namespace POSCrossApp.Services
{
    public class StockResponse
    {
        public string ItemId { get; set; }
        public decimal Quantity { get; set; }
        public string SKUCode { get; set; }
    }
}
