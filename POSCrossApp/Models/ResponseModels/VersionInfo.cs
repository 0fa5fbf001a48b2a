using System;
using POSCrossApp.Enums;
using Realms;

namespace POSCrossApp.Models.ResponseModels
{
    /// <summary>
    /// The server's version of one data set; the local copy is kept to compare at start-up.
    /// </summary>
    public class VersionInfo : RealmObject
    {
        [PrimaryKey]
        public int DataItemKey { get; set; }
        public DataItem DataItem
        {
            get { return (DataItem)DataItemKey; }
            set { DataItemKey = (int)value; }
        }
        public int Version { get; set; }
        public DateTimeOffset LastUpdated { get; set; }
        public int OrderNo { get; set; }
    }
}
