/*
 * Stores one on/off flag per administrative area, plus a linked Settings object, as a
 * Realm-persisted record. The Preserve attributes keep these members from being removed by the
 * linker.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class AdministrativePermissions : RealmObject
    {
        [Preserve]
        public AdministrativePermissions()
        {
            // A new instance starts with its own empty Settings object rather than a null link, so
            // callers can set its flags straight away.
            this.Settings = new Settings();
        }
        [Preserve]
        public bool Dashboard { get; set; }
        [Preserve]
        public bool ManageUsers { get; set; }
        [Preserve]
        public bool ManageLocations { get; set; }
        [Preserve]
        public bool Reports { get; set; }
        [Preserve]
        public bool CustomerManagement { get; set; }
        [Preserve]
        public bool InventoryManagement { get; set; }
        [Preserve]
        public bool VendorManagement { get; set; }
        [Preserve]
        public bool ManufacturerManagement { get; set; }
        [Preserve]
        public bool InvoiceSearch { get; set; }
        [Preserve]
        public bool FormsManagement { get; set; }
        [Preserve]
        public bool AnnouncementManagement { get; set; }
        [Preserve]
        public bool BusinessSetup { get; set; }
        [Preserve]
        public Settings Settings { get; set; }
    }
}
