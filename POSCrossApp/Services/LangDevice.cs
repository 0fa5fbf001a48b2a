/*
 * Holds an app language and an app device together as one pair.
 */
using POSCrossApp.Models.RealmModels;
using Realms;

namespace POSCrossApp.Services
{
    public class LangDevice
    {
        public AppLang Lang { get; set; }

        public AppDevice Device { get; set; }
    }
}
