/*
 * Realm-stored settings for one menu button. The enum properties TextResourceKey, Action and
 * MenuType each keep their value in a matching integer field (Key, ActionKey, MenuTypeKey). Text
 * is not stored, and Security links to a separate role-permission object.
 */
using System;
using Realms;
using POSCrossApp.Enums;

namespace POSCrossApp.Models.RealmModels
{
    public class MenuButtonConfig : RealmObject
    {
        public bool IsEnabled { get; set; }

        public bool IsVisible { get; set; }

        public string Icon { get; set; }

        /// <summary>
        /// Not stored by Realm, so Text is empty after a load until code sets it again.
        /// </summary>
        [Realms.Ignored]
        public string Text { get; set; }

        /// <summary>
        /// Setting this writes the enum's integer to Key, and reading it casts Key back to the
        /// enum.
        /// </summary>
        public ResourceKey TextResourceKey
        {
            get { return (ResourceKey)Key; }
            set { Key = (int)value; }
        }

        public int Key { get; set; }

        public ActionEnum Action
        {
            get { return (ActionEnum)ActionKey; }
            set { ActionKey = (int)value; }
        }

        public int ActionKey { get; set; }

        public MenuType MenuType
        {
            get { return (MenuType)MenuTypeKey; }
            set { MenuTypeKey = (int)value; }
        }

        public int MenuTypeKey { get; set; }

        /// <summary>
        /// Plain integer for ordering buttons; this class does not check it or keep it unique.
        /// </summary>
        public int Order { get; set; }

        public Security Security { get; set; }
    }
}
