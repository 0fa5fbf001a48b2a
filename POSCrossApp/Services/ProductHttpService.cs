/*
 * Pairs either a list of SKU codes or a list of product ids with one location id, as two plain
 * property-holding types with no behaviour.
 */
using LoggerHelper;
using Newtonsoft.Json;
using POSCrossApp.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using Xamarin.Forms;
using POSCrossApp.Enums;

namespace POSCrossApp.Services
{
    public class SKUsLoc
    {
        public List<string> SKUCodes { get; set; }
        public string LocationId { get; set; }
    }
    public class ProductIdsLoc
    {
        public List<string> ProductIds { get; set; }
        public string LocationId { get; set; }
    }
}
