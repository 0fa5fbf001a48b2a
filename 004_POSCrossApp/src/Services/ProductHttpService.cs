using CommonModel.RequestModel.ItemRequestModel;
using CommonModel.ResponceModel.ItemRes;
using CommonModel.ResponceModel.ProductRes;
using CommonModel.ResponceModel.StockRes;
using Logger;
using Newtonsoft.Json;
using POSCrossApp.Constants;
using POSCrossApp.Interfaces;
using POSCrossApp.Services.DataBase;
using POSCrossApp.Views.UserControls;
using System.Collections.Generic;
using System.Net.Http;
using Xamarin.Forms;
using POSCrossApp.Extentions;
using Microsoft.Extensions.DependencyInjection;
using POSCrossApp.Handlers;
using POSCrossApp.Enums;
using POSCrossApp.Views.Pages;
using CommonModel.DBModels;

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
