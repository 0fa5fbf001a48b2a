/*
 * Realm-persisted role record with numeric ids, name, description, flags and a partition key;
 * Preserve attributes keep its members from being stripped by the linker.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels.Account.Permission
{
    [Realms.PreserveAttribute(AllMembers = true)]
    public class Roles : RealmObject
    {
        [Realms.PreserveAttribute()]
        public int BId { get; set; }
        [Realms.PreserveAttribute()]
        public int RoleId { get; set; }
        [Realms.PreserveAttribute()]
        public string Name { get; set; }
        /// <summary>
        /// New roles start active unless set otherwise.
        /// </summary>
        [Realms.PreserveAttribute()]
        public bool Active { get; set; } = true;
        [Realms.PreserveAttribute()]
        public bool IsDefault { get; set; }
        [Realms.PreserveAttribute()]
        public string Description { get; set; }
        [Realms.PreserveAttribute()]
        public string PartitionKey { get; set; }

        /// <summary>
        /// Realm needs a public parameterless constructor to create objects when reading them.
        /// </summary>
        [Realms.PreserveAttribute()]
        public Roles() {}
    }
}
