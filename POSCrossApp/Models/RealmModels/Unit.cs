/*
 * Realm-persisted unit record made only of string properties, so UnitClassId holds a plain string
 * value rather than a Realm object link.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class Unit : RealmObject
    {
        public string Id { get; set; }


        public string PartitionKey { get; set; }

        public string UnitName { get; set; }
        public string Abb { get; set; }

        public string UnitClassId { get; set; }

        public string Standard { get; set; }

        public string Description { get; set; }


        public string AddedBy { get; set; }

    }
}
