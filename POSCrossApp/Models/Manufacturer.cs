/*
 * A manufacturer row: its id, name and the one action the list offers.
 */
using System.Collections.Generic;

namespace POSCrossApp.Models
{
    public class Manufacturer
    {
        public string Id { get; set; }
        public string ManufacturerName { get; set; }
        /// <summary>
        /// Built anew on each read, always holding the single entry "View Products".
        /// </summary>
        public List<string> Actions => new List<string> { "View Products" };
    }
}
