/*
 * Realm-persisted button settings: enabled and visible flags, an icon, and text and action, both
 * stored as ints behind enum-typed wrappers.
 */
using System;
using Realms;
using System.ComponentModel.DataAnnotations;
using POSCrossApp.Enums;

namespace POSCrossApp.Models.RealmModels
{
    public class ButtonConfig : RealmObject
	{
		public bool IsEnabled { get; set; }
		public bool IsVisible { get; set; }
		public string Icon { get; set; }
		public ResourceKey TextResourceKey
		{
			// The int casts without a check, so an undefined value comes back as an unnamed enum
			// value.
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
		public Security Security { get; set; }
	}
}
