/*
 * Defines a product record stored in a local Realm database for the point-of-sale app. Realm
 * cannot store enum types, so each enum is kept as an int "Key" property, and a same-named enum
 * property casts to and from that int. The read-only SalePrice property picks one of three stored
 * sale prices according to DefaultPrice.
 */
using System;
using CommonModel.Entities.SaleProcessing;
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// Because this is a RealmObject, once an instance is managed by a Realm its setters, including
    /// the enum wrappers that write through to their int keys, must run inside a write transaction.
    /// </summary>
    public class Product : RealmObject
    {
        /// <summary>
        /// [Preserve] stops the linker from stripping properties that are only reached through
        /// reflection.
        /// </summary>
        [Preserve]
        public string CategoryId { get; set; }

        [Preserve]
        public string DepartmentId { get; set; }

        [Preserve]
        public decimal Quantity { get; set; }

        [Preserve]
        public string PartitionKey { get; set; }

        [Preserve]
        // Print As QR-Code On Reciept
        public string PrintAsQRCodeOnReciept { get; set; }

        [Preserve]
        public string VendorPart { get; set; }

        [Preserve]
        public string ProductCode { get; set; }

        [Preserve]
        public string ItemName { get; set; }

        [Preserve]
        public string ItemLocalName { get; set; }

        [Preserve]
        public string ItemSKUId { get; set; }

        /// <summary>
        /// The getter casts without a range check, so a stored key that matches no ItemType member
        /// comes back as an undefined value, such as (ItemType)99, rather than failing.
        /// </summary>
        public ItemType ItemType
        {
            get => (ItemType)ItemTypeKey;
            set => ItemTypeKey = (int)value;
        }

        /// <summary>
        /// This int is the stored value behind ItemType; queries must filter on it, since the
        /// wrapper has no stored value of its own.
        /// </summary>
        [Preserve]
        public int ItemTypeKey { get; set; }

        [Preserve]
        public bool IsDefault { get; set; }

        [Preserve]
        public bool Texable { get; set; }

        [Preserve]
        public decimal SalePriceA { get; set; }

        [Preserve]
        public decimal SalePriceB { get; set; }

        [Preserve]
        public decimal SalePriceC { get; set; }

        [Preserve]
        public string UOMDescription { get; set; }

        [Preserve]
        public string UOMId { get; set; }

        [Preserve]
        public decimal CaseQty { get; set; }

        /// <summary>
        /// SellQuantity follows the same int-key pattern, with SellQuantityKey as its stored value.
        /// </summary>
        public SellQuantity SellQuantity
        {
            get => (SellQuantity)SellQuantityKey;
            set => SellQuantityKey = (int)value;
        }

        [Preserve]
        public int SellQuantityKey { get; set; }

        /// <summary>
        /// The value selected here decides which of SalePriceA, SalePriceB or SalePriceC the
        /// SalePrice property returns.
        /// </summary>
        public DefaultPrice DefaultPrice
        {
            get => (DefaultPrice)DefaultPriceKey;
            set => DefaultPriceKey = (int)value;
        }

        [Preserve]
        public int DefaultPriceKey { get; set; }

        [Preserve]
        public bool AllowNegativeStock { get; set; }

        [Preserve]
        public string Description { get; set; }

        [Preserve]
        public bool IsActive { get; set; }

        [Preserve]
        public bool TrackStock { get; set; }

        [Preserve]
        public string ItemId { get; set; }

        [Preserve]
        public string Model { get; set; }

        [Preserve]
        public string CategoryName { get; set; }

        [Preserve]
        public string Barcode { get; set; }

        [Preserve]
        public decimal CostPrice { get; set; }

        [Preserve]
        public bool IsInclusiveTax { get; set; }

        [Preserve]
        public bool IsVisible { get; set; }

        [Preserve]
        public string ManufacturerBarcode { get; set; }

        /// <summary>
        /// SalePrice has no setter and stores nothing, so each read re-evaluates DefaultPrice. For
        /// example, DefaultPrice SellPriceC with SalePriceC 4.50 returns 4.50, while a later change
        /// to DefaultPriceKey changes the result with no write to any price.
        /// </summary>
        public decimal SalePrice
        {
            get
            {
                switch (DefaultPrice)
                {
                    case DefaultPrice.SellPriceA:
                        return SalePriceA;

                    case DefaultPrice.SellPriceB:
                        return SalePriceB;

                    case DefaultPrice.SellPriceC:
                        return SalePriceC;

                    // Any DefaultPrice other than A, B or C, including an undefined cast value,
                    // falls back to SalePriceA.
                    default:
                        return SalePriceA;
                }
            }
        }

        [Preserve]
        public string SkuCode { get; set; }

        [Preserve]
        public string SkuType { get; set; }

        [Preserve]
        public string WareHouseId { get; set; }

        [Preserve]
        public string ManufacturerName { get; set; }

        [Preserve]
        public string DepartmentName { get; set; }

        [Preserve]
        public string Image { get; set; }

        [Preserve]
        public string SoldAs { get; set; }

        /// <summary>
        /// AgeRestriction, Gender, AllowDiscount and Grouping below all use the same pattern: an
        /// int key property holds the stored value, and the cast is unchecked.
        /// </summary>
        public AgeRestriction AgeRestriction
        {
            get => (AgeRestriction)AgeRestrictionKey;
            set => AgeRestrictionKey = (int)value;
        }

        [Preserve]
        public int AgeRestrictionKey { get; set; }

        public Gender Gender
        {
            get => (Gender)GenderKey;
            set => GenderKey = (int)value;
        }

        [Preserve]
        public int GenderKey { get; set; }

        public AllowDiscount AllowDiscount
        {
            get => (AllowDiscount)AllowDiscountKey;
            set => AllowDiscountKey = (int)value;
        }

        [Preserve]
        public int AllowDiscountKey { get; set; }

        [Preserve]
        public bool IsTaxable { get; set; }

        [Preserve]
        public bool IsOpnDept { get; set; }

        [Preserve]
        public string Notes { get; set; }

        [Preserve]
        public bool ShowNotesWhen { get; set; }

        [Preserve]
        public bool PrintOnInvoice { get; set; }

        [Preserve]
        public string DescriptionURL { get; set; }

        [Preserve]
        public bool PrintAsQRCodeOnReceipt { get; set; }

        [Preserve]
        public DateTimeOffset LastEdited { get; set; }

        [Preserve]
        public string AddedBy { get; set; }

        [Preserve]
        public string UnitId { get; set; }

        [Preserve]
        public string Unit { get; set; }

        public Grouping Grouping
        {
            get => (Grouping)GroupingKey;
            set => GroupingKey = (int)value;
        }

        /// <summary>
        /// This is the stored value behind Grouping; like the other keys, it defaults to 0 until it
        /// is set, so Grouping reads as (Grouping)0.
        /// </summary>
        [Preserve]
        public int GroupingKey { get; set; }

        [Preserve]
        public string VendorName { get; set; }
    }
}
