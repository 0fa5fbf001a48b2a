/*
 * Realm-persisted label settings; the text is stored as the int Key and exposed as a ResourceKey
 * by casting.
 */
using Realms;
using System.ComponentModel.DataAnnotations;
using POSCrossApp.Enums;

namespace POSCrossApp.Models.RealmModels
{
    public class LabelConfig : RealmObject
	{
		public bool IsVisible { get; set; }
		public ResourceKey TextResourceKey
		{
			get { return (ResourceKey)Key; }
			set { Key = (int)value; }
		}
		public int Key { get; set; }
	}
}
