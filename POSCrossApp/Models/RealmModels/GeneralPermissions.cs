/*
 * Holds the four basic account permission flags (sign-in, profile, password change and reset) as a
 * Realm object.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class GeneralPermissions : RealmObject
    {
        [Preserve]
        public bool Authenticate { get; set; }
        [Preserve]
        public bool Profile { get; set; }
        [Preserve]
        public bool ChangePassword { get; set; }
        [Preserve]
        public bool ForgetPassword { get; set; }
    }
}
