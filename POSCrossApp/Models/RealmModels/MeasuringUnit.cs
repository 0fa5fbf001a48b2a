/*
 * Realm-persisted lookup record pairing a string identifier with a display title.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class MeasuringUnit : RealmObject
    {
        public string Id { get; set; }

        public string Title { get; set; }
    }
}
