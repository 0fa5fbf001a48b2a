/*
 * Holds one app's configuration in Realm: a key, the user it belongs to, and the app's display
 * name and logo as strings.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class AppConfiguration : RealmObject
    {
        [Preserve]
        public string ConfigurationKey { get; set; }

        [Preserve]
        public string User { get; set; }

        [Preserve]
        public string AppName { get; set; }

        [Preserve]
        public string AppLogo { get; set; }
    }
}
