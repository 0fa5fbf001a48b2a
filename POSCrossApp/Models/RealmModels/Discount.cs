/*
 * Discount record stored in Realm and keyed by Id; DiscountType is read and written through the
 * stored integer DiscountTypeKey.
 */
using CommonModel.Enums;
using Realms;

namespace POSCrossApp.Models.RealmModels
{
	public class Discount : RealmObject
	{
		[Realms.PrimaryKey]
		public string Id { get; set; }
		public string Name { get; set; }
		public string ValueString { get; set; }
		public decimal Value { get; set; }
		public string DiscountTypeString { get; set; }
		/// <summary>
		/// Every read of Actions on one object returns this same array instance.
		/// </summary>
		private string[] _items = new string[]{"Detail","Edit", "Delete"};
        [Realms.Ignored]
		public string[] Actions{get{ return _items; } }
		/// <summary>
		/// The cast accepts any integer, so a stored key that matches no DiscountType member still
		/// comes back as that raw value.
		/// </summary>
		public DiscountType DiscountType
		{
			get { return (DiscountType)DiscountTypeKey; }
			set { DiscountTypeKey = (int)value; }
		}
		public int DiscountTypeKey { get; set; }
		public string PartitionKey { get; set; }
	}
}
