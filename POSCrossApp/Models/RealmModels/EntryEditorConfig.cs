/*
 * Realm-persisted entry settings holding two resource keys as ints: Key for the label text and
 * Key1 for the placeholder.
 */
using Realms;
using System.ComponentModel.DataAnnotations;
using POSCrossApp.Enums;

namespace POSCrossApp.Models.RealmModels
{
	public class EntryEditorConfig : RealmObject
	{
		public bool IsEnabled { get; set; }
		public bool IsVisible { get; set; }
		public string Icon { get; set; }
		public ResourceKey TextResourceKey
		{
			get { return (ResourceKey)Key; }
			set { Key = (int)value; }
		}
		public int Key { get; set; }
		/// <summary>
		/// Writing the placeholder changes only Key1 and never touches Key.
		/// </summary>
		public ResourceKey PlaceholderResourceKey
		{
			get { return (ResourceKey)Key1; }
			set { Key1 = (int)value; }
		}
		public int Key1 { get; set; }
	}
}
