using CommonModel.Enums;

namespace POSCrossApp.Utilities
{
    public class Constants
    {
        /// <summary>
        /// These are compile-time constants, so they are copied into any assembly that references
        /// them and that assembly must be rebuilt when a value changes.
        /// </summary>
        public const AppType ApplicationType = AppType.Mobile;
        public const AppMode ApplicationMode = AppMode.Production;
        /// <summary>
        /// The Realm schema version has to go up whenever the stored model changes. Otherwise Realm
        /// refuses to open the existing database.
        /// </summary>
        public const ulong RealmSchemaVersion = 33UL;// Change this for every product release
        public const bool IsDebugMode = false;
        public const string PrivacyURL = "https://www.termsfeed.com/live/d0de8709-41c8-4f69-908e-a9c53b6d8828";
        // Alert texts and message names.
        public const string OK = "OK";
        public const string Error500 = "Error";
        public const string NOSTCK10 = "This product has no stock to sell.";
        public const string ShowSpinner = "ShowSpinner";
        public const string HideSpinner = "HideSpinner";
        public const string SynchronizingData = "Synchronizing data...";
        public const string LoadingText = "Loading...";
        public const string Save = "Save";
        public Constants() { }
    }
}
