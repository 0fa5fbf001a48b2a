/*
 * Backs a resource dictionary whose entries are declared in XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Styles
{
    public partial class Style : ResourceDictionary
    {
        public Style()
        {
            // Loads those XAML-declared resources into this dictionary.
            InitializeComponent();
        }
    }
}
