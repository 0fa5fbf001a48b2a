using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// These settings rights sit under AdministrativePermissions, and unset flags are false.
    /// </summary>
    public class Settings : RealmObject
    {
        [Preserve]
        public bool GeneralSettings { get; set; }
        [Preserve]
        public bool Language { get; set; }
        [Preserve]
        public bool TaxSettings { get; set; }
    }
}
