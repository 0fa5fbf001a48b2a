/*
 * Code-behind for a content view whose layout and bindings all come from its compiled XAML file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettElectronicTenderInfoView : ContentView
    {
        public SettElectronicTenderInfoView()
        {
            InitializeComponent();
        }
    }
}
