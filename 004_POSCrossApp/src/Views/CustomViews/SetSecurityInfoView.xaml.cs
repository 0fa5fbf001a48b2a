namespace POSCrossApp.Views.CustomViews;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[XamlFilePath("Views/CustomViews/SetSecurityInfoView.xaml")]
public partial class SetSecurityInfoView : ContentView
{
    /// <summary>
    /// Sets no BindingContext; every binding resolves against the one inherited from its parent.
    /// </summary>
    public SetSecurityInfoView()
    {
        InitializeComponent();
    }
}
