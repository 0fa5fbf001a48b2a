/*
 * Realm-persisted visibility flag and image source string for an image.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class ImageConfig : RealmObject
	{
		public bool IsVisible { get; set; }
		public string Source { get; set; }
	}
}
