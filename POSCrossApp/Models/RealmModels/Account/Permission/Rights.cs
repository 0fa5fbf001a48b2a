using Realms;

namespace POSCrossApp.Models.RealmModels.Account.Permission
{
    /// <summary>
    /// A right a role can grant, kept next to the roles.
    /// </summary>
    public class Rights : RealmObject
    {
    }
}
