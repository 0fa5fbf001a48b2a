// Stands in for Xamarin.CommunityToolkit's NavigationExtensions: with no renderer, a shown popup is kept in OpenPopups until it is dismissed.
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class NavigationExtensions
    {
        public static List<BasePopup> OpenPopups { get; } = new List<BasePopup>();

        public static Task<object> ShowPopupAsync(this INavigation navigation, Popup popup) =>
            ShowPopupAsync<object>(navigation, popup);

        public static Task<T> ShowPopupAsync<T>(this INavigation navigation, Popup<T> popup)
        {
            OpenPopups.Add(popup);
            return popup.Result;
        }
    }
}
