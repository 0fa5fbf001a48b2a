// Stands in for Xamarin.CommunityToolkit's LocalizationResourceManager: no resources are registered, so a key reads as itself.
namespace Xamarin.CommunityToolkit.Helpers
{
    public class LocalizationResourceManager
    {
        public static LocalizationResourceManager Current { get; } = new LocalizationResourceManager();

        public string this[string text] => text;
    }
}
