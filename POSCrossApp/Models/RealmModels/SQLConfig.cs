using System;
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// One setting kept in a business file (tokens, user id, location, ...), found by Key.
    /// </summary>
    public class SQLConfig : RealmObject
    {
        [PrimaryKey]
        public string Key { get; set; }
        public string Value { get; set; }
        public string PartitionKey { get; set; }
        public DateTimeOffset Modified { get; set; }
    }
}
