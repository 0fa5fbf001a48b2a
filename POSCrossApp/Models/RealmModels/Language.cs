/*
 * A stored language option: its id, title and default flag.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class Language : RealmObject
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public bool IsDefault { get; set; }
    }
}
