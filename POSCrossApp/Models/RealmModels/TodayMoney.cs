/*
 * Realm-persisted decimal money amount, stored with the offset timestamp of its last update.
 */
using Realms;
using System;

namespace POSCrossApp.Models.RealmModels
{
    public class TodayMoney : RealmObject
    {
        public decimal Money { get; set; }

        public DateTimeOffset LastUpdateDate { get; set; }
    }
}
