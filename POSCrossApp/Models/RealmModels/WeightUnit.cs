/*
 * Stores a weight unit as an id and title pair in Realm.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class WeightUnit : RealmObject
    {
        [Preserve]
        public string Id { get; set; }

        [Preserve]
        public string Title { get; set; }
    }
}
