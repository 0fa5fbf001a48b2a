using System.Collections.Generic;
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// Every business and location the main user or an admin can reach, kept in the default file.
    /// </summary>
    public class BusinessConfigs : RealmObject
    {
        public IList<StandardsForms> Business { get; }
        public IList<LocationSetup> Locations { get; }
    }

    /// <summary>
    /// The role template sign-in reads from the business list: one security config per business.
    /// </summary>
    public class SecurityConfigs : List<SecurityConfig>
    {
    }
}
