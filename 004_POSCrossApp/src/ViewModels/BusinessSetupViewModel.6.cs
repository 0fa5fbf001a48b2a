using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Newtonsoft.Json;
using System.Net.Http;
using System.Diagnostics;
using POSCrossApp.Models;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Models.ResponseModels;
using CommonModel.Entities.Account;

namespace POSCrossApp.ViewModels
{
    public partial class BusinessSetupViewModel : CrudVMBase
    {
    }
}