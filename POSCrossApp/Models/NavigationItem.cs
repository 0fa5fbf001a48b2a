using Xamarin.Forms;

namespace POSCrossApp.Models
{
    /// <summary>
    /// One flyout entry of the shell: its title, icon, route and page.
    /// </summary>
    public class NavigationItem
    {
        public string Title { get; set; }
        public string Image { get; set; }
        public string Route { get; set; }
        public DataTemplate Template { get; set; }
    }
}
