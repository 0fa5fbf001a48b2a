/*
 * Realm object that holds admin, cashier and manager permission flags for a menu button.
 */
using Realms;

using POSCrossApp.Enums;


namespace POSCrossApp.Models.RealmModels{
    public class Security : RealmObject{
        public bool IsAllowAdmin { get; set; }

        public bool IsAllowCashier { get; set; }

        public bool IsAllowManager { get; set; }

        /// <summary>
        /// Realm object classes need a public parameterless constructor.
        /// </summary>
        public Security()
        {
        }
    }
}
