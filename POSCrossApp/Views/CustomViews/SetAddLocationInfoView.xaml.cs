/*
 * Looks up zip code information once a five-character numeric entry loses focus, by asking the
 * BusinessSetupViewModel obtained from DependencyService to run its zip info action.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using POSCrossApp.CustomControls;
using POSCrossApp.ViewModels;
using POSCrossApp.Enums;

namespace POSCrossApp.Views.CustomViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SetAddLocationInfoView : ContentView
	{
		public SetAddLocationInfoView()
		{
			InitializeComponent();
		}
		private void BorderlessEntry_Unfocused(object sender, FocusEventArgs e)
		{
			var entry = sender as BorderlessEntry;
			// TryParse is checked first, so null text returns false before Length is read; "12345"
			// passes, "1234" fails on length, and "-1234" also passes because a leading sign
			// parses.
			if(int.TryParse(entry.Text,out int number) && entry.Text.Length == 5)
			{

				DependencyService.Get<BusinessSetupViewModel>().PerformAction(BusinessSetupPageActions.GetZipInfoService);
			}
		}
	}
}
