/*
 * Realm-persisted checkbox settings with a checked state; the label's resource key is kept in the
 * int Key, and TextResourceKey casts it both ways.
 */
using Realms;
using System.ComponentModel.DataAnnotations;
using POSCrossApp.Enums;

namespace POSCrossApp.Models.RealmModels
{
    public class CheckBoxConfig : RealmObject
	{
		public bool IsEnabled { get; set; }
		public bool IsVisible { get; set; }
		public string Icon { get; set; }
		public bool IsChecked { get; set; }
		public ResourceKey TextResourceKey
		{
			get { return (ResourceKey)Key; }
			set { Key = (int)value; }
		}
		public int Key { get; set; }
	}
}
