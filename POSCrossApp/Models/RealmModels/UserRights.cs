/*
 * Groups a user's general and administrative permission records into one Realm object that links
 * to both.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class UserRights : RealmObject
    {
        [Preserve]
        public UserRights()
        {
            // Both links are filled on construction, so a new UserRights also brings a nested
            // Settings through AdministrativePermissions.
            this.GeneralPermissions = new GeneralPermissions();
            this.AdministrativePermissions = new AdministrativePermissions();
        }
        [Preserve]
        public GeneralPermissions GeneralPermissions { get; set; }
        [Preserve]
        public AdministrativePermissions AdministrativePermissions { get; set; }
    }
}
