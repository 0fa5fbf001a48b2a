/*
 * Realm-stored settings for one radio button, with the text key kept as the integer Key and
 * GroupName naming its group.
 */
using Realms;
using POSCrossApp.Enums;

namespace POSCrossApp.Models.RealmModels
{
    public class RadioButtonConfig : RealmObject
    {
        public bool IsEnabled { get; set; }

        public bool IsVisible { get; set; }

        public string Icon { get; set; }

        public bool IsChecked { get; set; }

        /// <summary>
        /// Stores the enum as the integer Key and casts it back when read.
        /// </summary>
        public ResourceKey TextResourceKey
        {
            get { return (ResourceKey)Key; }
            set { Key = (int)value; }
        }

        public int Key { get; set; }

        public string GroupName { get; set; }
    }
}
