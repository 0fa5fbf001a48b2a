using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// Description: A realm model for the Security local database
    /// </summary>
    public class SecurityConfig : RealmObject
    {
        /// <summary>
        ///  Description: A property for the location name
        /// </summary>
        public string LocationName { get; set; }

        /// <summary>
        /// Description: A property for the expire passwords time
        /// </summary>
        public double ExpirePasswordsTime { get; set; }
        /// <summary>
        ///  Description: A property for the idle screen lock time
        /// </summary>
        public double IdleScreenLockTime { get; set; }
        /// <summary>
        ///  Description: A property for the enable log in by username password
        /// </summary>
        public bool EnableLogInByUsernamePassword { get; set; }
        /// <summary>
        /// Description: A property for the enable log in by card
        /// </summary>
        public bool EnableLogInByCard { get; set; }
        /// <summary>
        /// Description: A property for the enable log in by fingerprint
        /// </summary>
        public bool EnableLogInByFingerPrint { get; set; }

    }
}
