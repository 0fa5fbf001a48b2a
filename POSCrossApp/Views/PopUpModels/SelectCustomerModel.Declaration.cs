using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class SelectCustomerModel : ContentPage
    {
    }
}
