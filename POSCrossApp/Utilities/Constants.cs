/*
 * Compile-time settings shared across the app: the application type and mode, the Realm schema
 * version, a debug flag and the privacy policy address.
 */
using CommonModel.Enums;

namespace POSCrossApp.Utilities
{
    public class Constants
    {
        public const AppType ApplicationType = AppType.Mobile;
        public const AppMode ApplicationMode = AppMode.Production;
        public const ulong RealmSchemaVersion = 33UL;// Change this for every product release
        public const bool IsDebugMode = false;
        public const string PrivacyURL = "https://www.termsfeed.com/live/d0de8709-41c8-4f69-908e-a9c53b6d8828";
        public Constants() { }
    }
}
