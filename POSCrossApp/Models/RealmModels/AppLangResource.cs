/*
 * Stores one localized text in Realm, keyed by an integer that is also exposed as a ResourceKey
 * enum.
 */
using POSCrossApp.Enums;
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class AppLangResource : RealmObject
    {
        /// <summary>
        /// Only Key is saved; this property casts in both directions, so setting a ResourceKey
        /// whose value is 5 stores Key 5, and reading casts back without checking the enum defines
        /// it.
        /// </summary>
        public ResourceKey ResourceKey
        {
            get
            {
                return (ResourceKey)this.Key;
            }
            set
            {
                this.Key = (int)value;
            }
        }
        [Preserve]
        public int Key { get; set; }

        [Preserve]
        public string Resource { get; set; }
    }
}
