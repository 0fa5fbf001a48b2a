/*
 * Starts the VTI connection on a thread-pool thread, so startup code need not wait for it.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels;

public class DataLoader
{
    internal async void LoadDataOnStart()
    {
       
        await Task.Run(() =>
        {
            var productService = DependencyService.Get<ProductViewModel>();
            var connect = new ConnectVTI();
            connect.Connect();
        });
    }
}
