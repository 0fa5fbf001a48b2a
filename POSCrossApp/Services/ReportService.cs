/*
 * Plain data holders for cash drawer reporting: a request carrying location, register and cashier
 * filters, a date range and paging values, plus per-item and per-drawer result records.
 */
using System;
using System.Collections.Generic;

namespace POSCrossApp.Services
{
    public class CashDrawerReq
    {
        public List<string> LocationIds { get; set; }
        public List<string> RegisterIds { get; set; }
        public List<string> CashierIds { get; set; }

        /// <summary>
        /// Defaults use local time when the object is built, so an unset range runs from 30 days
        /// back to tomorrow, which includes all of today.
        /// </summary>
        public DateTime StartDate { get; set; } = DateTime.Now.AddDays(-30);
        public DateTime EndDate { get; set; } = DateTime.Now.AddDays(1);

        public int PageNo { get; set; }
        public int PageSize { get; set; }
    }

    public class QuantityRes
    {
        public string ItemId { get; set; }
        public string ItemName { get; set; }
    }

    public class CashDrawerReponse
    {
        public string Id { set; get; }
        public decimal TotalCashDrops { set; get; }
    }
}
