/*
 * Holds a business account as Realm stores it: two ids, names, account status, owner and login
 * fields, contact, address, branding, its StandardsForms info and its locations.
 */
using System.Collections.Generic;
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// A business account: its profile, its state and, from sign-in, its locations.
    /// </summary>
    public class BusinessSetup : RealmObject
    {
        /// <summary>
        /// Two identifiers, the string Id and the numeric BusinessId; neither is marked as a
        /// primary key here.
        /// </summary>
        public string Id { get; set; }
        public long BusinessId { get; set; }
        public string UserID { get; set; }
        public string BusinessName { get; set; }
        public string BusinessDisplayName { get; set; }
        public AccountStatus AccountStatus { get; set; }
        public bool IsMainBusiness { get; set; }
        public StandardsForms Info { get; set; }
        /// <summary>
        /// Getter-only, as Realm manages the list: callers add to it instead of assigning a new
        /// one.
        /// </summary>
        public IList<BusinessLocation> Locations { get; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string ContactEmail { get; set; }
        public string UniqueIdentificationCode { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Logo { get; set; }
        public string BackgroundImage { get; set; }
        public string Slogan { get; set; }
    }

    /// <summary>
    /// One location of a business as sign-in sends it.
    /// </summary>
    public class BusinessLocation : RealmObject
    {
        /// <summary>
        /// Each location entry points to one LocationSetup object rather than copying its fields.
        /// </summary>
        public LocationSetup LocationSetup { get; set; }
    }
}
