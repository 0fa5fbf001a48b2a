/*
 * Code-behind for a Xamarin.Forms view whose Entry TextChanged handler keeps the field numeric: a
 * cleared field goes back to 0, a lone 0 is replaced by the next digit, text that fails to parse
 * after trimming $ and % is rolled back, and extra decimals are cut.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SettInvoiceHandInfoView : ContentView
    {
		public SettInvoiceHandInfoView()
		{
			InitializeComponent();
		}

		private void Entry_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (e.OldTextValue != null && e.NewTextValue != null)
			{
				// Deleting the last remaining character puts "0" back, so the field is never left
				// empty.
				if (e.NewTextValue == "" && e.OldTextValue.Length == 1)
				{
					((Entry)sender).Text = "0";
				}

				if (e.OldTextValue.Length == 1 && e.OldTextValue == "0")
				{
					// When the field held only "0", typing "05" keeps just the second character,
					// "5".
					if (!double.TryParse(e.NewTextValue.Trim(new char[] { '$', '%' }), out _))
					{
						((Entry)sender).Text = e.OldTextValue;
					}
					else if (e.NewTextValue.Length >= 2)
						((Entry)sender).Text = e.NewTextValue.Substring(1, 1);
					else
						((Entry)sender).Text = e.OldTextValue;
				}

				if (!double.TryParse(e.NewTextValue.Trim(new char[] { '$', '%' }), out _))
				{
					((Entry)sender).Text = e.OldTextValue;
					return;
				}
				
				// Example: "3.14159" has five digits after the dot at index 1, so it becomes
				// "3.14".
				if (e.NewTextValue.Contains(".") && e.NewTextValue.Length - 1 - e.NewTextValue.IndexOf(".") > 2)
				{
					var newText = e.NewTextValue.Substring(0, e.NewTextValue.IndexOf(".") + 2 + 1);
					((Entry)sender).Text = newText;
					((Entry)sender).SelectionLength = newText.Length;
				}
			}

		}
		

	}
}
