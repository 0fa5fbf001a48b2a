using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using Xamarin.Forms;

namespace POSCrossApp.Extensions
{
    public static class ResourceKeyExtensions
    {
        /// <summary>
        /// The text of the key in the current language (ILanguageService.GetResource).
        /// </summary>
        public static string GetLocalized(this ResourceKey key)
        {
            return DependencyService.Get<ILanguageService>().GetResource(key).Result;
        }
    }
}
