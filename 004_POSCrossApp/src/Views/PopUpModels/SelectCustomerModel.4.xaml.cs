using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Service;
using POSCrossApp.Utilities;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectCustomerModel : ContentPage
    {
    }
}
