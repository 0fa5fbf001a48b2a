/*
 * Persists the main menu layout in Realm as a list of menu buttons plus separate menu and log-off
 * buttons.
 */
using Realms;
using System.Collections.Generic;
using POSCrossApp.Models;

namespace POSCrossApp.Models.RealmModels
{
    public class MainMenuConfiguration : RealmObject
    {
        [Preserve]
        public IList<MenuButtonConfig> MainMenu { get; }
        [Preserve]
        public ButtonConfig MenuButton { get; set; }
        [Preserve]
        public ButtonConfig LogOffButton { get; set; }
        [Preserve]
        public MainMenuConfiguration()
        {
        }
    }
}
