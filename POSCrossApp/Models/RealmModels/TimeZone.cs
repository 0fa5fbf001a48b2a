/*
 * Realm-stored time zone lookup record holding a string identifier and display title.
 */
using System;
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class TimeZone : RealmObject
    {
        public string Id { get; set; }

        public string Title { get; set; }
    }
}
