/*
 * Plain data holder pairing a link string with its title, both freely settable.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUps
{
    public class LinkClass
    {
        public string Link { get; set; }
        public string Title { get; set; }
    }
}
