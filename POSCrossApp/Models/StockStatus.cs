namespace POSCrossApp.Models
{
    /// <summary>
    /// One row of the stock status report.
    /// </summary>
    public class StockStatus
    {
        public string ProductId { get; set; }
        public string ItemName { get; set; }
        public string SKUCode { get; set; }
        public decimal OpeningStock { get; set; }
        public decimal UsedSince { get; set; }
        public decimal StockInHand { get; set; }
    }
}
