/*
 * Code-behind for a content view whose layout and bindings all come from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetTaxInfoView : ContentView
    {
        public SetTaxInfoView()
        {
            InitializeComponent();
        }
    }
}
