/*
 * Realm-stored category holding display settings, an order value and a list of FunctionButton
 * items.
 */
using System.Collections.Generic;
using Realms;
using POSCrossApp.Enums;

namespace POSCrossApp.Models.RealmModels
{
    [Realms.Preserve(AllMembers = true)]
    public class FunctionCategory : RealmObject
    {

        [Realms.Preserve]
        public string PartitionKey { get; set; }
        [Realms.Preserve]
        public string Id { get; set; }

        /// <summary>
        /// Has no storage of its own: it casts Key to and from ResourceKey, so an int with no
        /// matching member still reads back as that number.
        /// </summary>
        public ResourceKey TextResourceKey
        {
            get => (ResourceKey)Key;
            set => Key = (int)value;
        }

        [Realms.Preserve]
        public int Key { get; set; }


        [Realms.Preserve]
        public bool IsEnabled { get; set; }


        [Realms.Preserve]
        public bool IsVisible { get; set; }

        [Realms.Preserve]
        public string Icon { get; set; }

        [Realms.Preserve]
        public int Order { get; set; }

        /// <summary>
        /// Getter only: buttons are added to this list rather than replaced by assigning a new one.
        /// </summary>
        [Realms.Preserve]
        public IList<FunctionButton> Items { get; }
        [Realms.Preserve]
        public string Text { get; set; }
    }
}
