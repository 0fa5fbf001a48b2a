/*
 * A currency type kept in Realm; it declares no properties.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class Currency : RealmObject
    {
    }
}
