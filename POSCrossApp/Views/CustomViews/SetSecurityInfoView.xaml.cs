/*
 * Code-behind for a Xamarin.Forms view whose layout is declared in XAML.
 */
namespace POSCrossApp.Views.CustomViews;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

public partial class SetSecurityInfoView : ContentView
{
    public SetSecurityInfoView()
    {
        // Builds the XAML-declared controls; named elements are null until this runs.
        InitializeComponent();
    }
}
