/*
 * Realm-persisted enabled and visible flags for a card element.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class CardConfig : RealmObject
	{
		public bool IsEnabled { get; set; }
		public bool IsVisible { get; set; }
	}
}
