/*
 * Department record stored in Realm, with DepartmentId mapped to the JSON name "Id", tax settings
 * and owning location, plus an Actions list that Realm does not store and that is rebuilt on every
 * read.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class Department : RealmObject
    {
        [Newtonsoft.Json.JsonProperty("Id")]
        public string DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public bool IsActive { get; set; }
        public DateTimeOffset LastEdited { get; set; }
        public string AddedBy { get; set; }
        public string LocationId { get; set; }
        public bool IsTaxable { get; set; }
        public double Tax1 { get; set; }
        public double Tax2 { get; set; }
        public string PartitionKey { get; set; }
        private List<string> _items = new List<string>();
        /// <summary>
        /// Realm leaves this property out of the stored schema, so Actions exists only in memory.
        /// </summary>
        [Realms.Ignored]
        public List<string> Actions
        { 
            get
            {
                // A new list is made on each get, so changes a caller made to a list it got
                // earlier never show up in the next one.
                _items = new List<string>();

               
                _items.Add("View Products");

              return _items;
            }
        }
    }
}
