/*
 * Realm-persisted record whose Id, Name, PartitionKey and AddedBy properties are all stored as
 * plain strings.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class UnitClass : RealmObject
    {
        public string PartitionKey { get; set; }

        public string Name { get; set; }
        public string AddedBy { get; set; }

        public string Id { get; set; }


    }
}
