/*
 * Realm-persisted record pairing a SKU string with a decimal quantity.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class PrQty : RealmObject
    {
        public string SKU { get; set; }

        public decimal QTY { get; set; }
    }
}
