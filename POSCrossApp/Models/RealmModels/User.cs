using System.Collections.Generic;
using Newtonsoft.Json;
using POSCrossApp.Enums;
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// The signed-in user as GetUserInfo returns it. UserRights and Role hold numbers as text.
    /// </summary>
    public class User : RealmObject
    {
        [PrimaryKey]
        public string UserID { get; set; }
        /// <summary>
        /// The same value as UserID, under the spelling the sign-in code reads.
        /// </summary>
        [Ignored, JsonIgnore]
        public string UserId => UserID;
        public string Username { get; set; }
        /// <summary>
        /// The same value as Username, under the spelling the setup wizard reads.
        /// </summary>
        [Ignored, JsonIgnore]
        public string UserName => Username;
        public string Email { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        [Ignored, JsonIgnore]
        public string FullName => FirstName + " " + LastName;
        public string CompanyName { get; set; }
        public bool IsMainUser { get; set; }
        public UserType UserType { get; set; }
        public bool IsBusinessSetup { get; set; }
        public IList<string> UserLocations { get; }
        public IList<string> UserRights { get; }
        public IList<string> Role { get; }
        public IList<BusinessSetup> BusinessSetup { get; }
        public IList<BusinessSetup> Business { get; }
    }
}
