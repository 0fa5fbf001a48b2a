/*
 * Describes a customer record with its notification preferences, permissions, last and past
 * purchases and address, plus display helpers for the phone, the full name and a fixed list of row
 * actions. NotificationSettings and Permission are plain value holders that the customer record
 * points to.
 */
using System;
using System.Collections.Generic;
using POSCrossApp.Extensions;

namespace POSCrossApp.Models
{
    public class CRSCustomers
    {
        /// <summary>
        /// New customers start opted in to all six alert and marketing channels; Permissions, Role
        /// and PurchaseHistories are not created here and stay null until assigned.
        /// </summary>
        public CRSCustomers()
        {
            NotificationSettings = new NotificationSettings
            {
                SendEmailAlert = true,
                SendEmailMarketing = true,
                SendPushAlert = true,
                SendPushMarketing = true,
                SendSMSAlert = true,
                SendSMSMarketing = true
            };
        }

        public string PartitionKey { get; set; }
        public string AddedBy { get; set; }
        public string LocationID { get; set; }
        public string CustID { get; set; }
        public DateTime AwardLevelLastUpdated { get; set; }
        public int AwardLevel { get; set; }
        public DateTime PurchaseLevelLastUpdated { get; set; }
        public decimal PurchaseLevel { get; set; }
        public int RiskIndex { get; set; }
        public string QrCode { get; set; }
        public NotificationSettings NotificationSettings { get; set; }
        public List<Permission> Permissions { get; set; }
        public PurchaseHistory LastTransaction { get; set; }
        public string UserID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string CompanyName { get; set; }
        public string Photo { get; set; }
        public List<string> Role { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
        public string Phone { get; set; }
        public string ParentID { get; set; }
        
        public string Age { get; set; }

        public string Gender { get; set; }

        public List<PurchaseHistory> PurchaseHistories { get; set; }
        /// <summary>
        /// Null, empty or whitespace-only phones give an empty string instead of being passed to
        /// ToFormattedPhone.
        /// </summary>
        public string FormattedPhone =>
            string.IsNullOrWhiteSpace(Phone) ? "" :(Phone.ToFormattedPhone());
        /// <summary>
        /// Plain concatenation, so a missing part leaves a stray space: FirstName null and LastName
        /// "Lee" give " Lee".
        /// </summary>
        public string FullName => FirstName + " " + LastName;

        /// <summary>
        /// Menu labels for a customer row, created per instance; Actions hands out this same array
        /// on every read, so a change to one of its elements is seen by later reads.
        /// </summary>
        string[] _items = new[]
        {
            "Detail", 
            "View Purchase History",
            "Edit",
            "Deactive"
        };
        public string[] Actions =>_items;
    }

    /// <summary>
    /// Six independent opt-in flags, one for each channel (SMS, email, push) and purpose (alert,
    /// marketing).
    /// </summary>
    public class NotificationSettings
    {
        public bool SendSMSAlert { get; set; }
        public bool SendSMSMarketing { get; set; }
        public bool SendEmailAlert { get; set; }
        public bool SendEmailMarketing { get; set; }
        public bool SendPushAlert { get; set; }
        public bool SendPushMarketing { get; set; }
    }

    public class Permission
    {
        public string PermissionName { get; set; }
        public string PermissionValue { get; set; }
    }

}
