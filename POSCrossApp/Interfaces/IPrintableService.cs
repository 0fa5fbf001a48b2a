/*
 * Plain data classes: a state's name with its abbreviation, and a ZIP lookup result holding a city
 * plus short and full state names.
 */
using CommonModel;
using POSCrossApp.Extensions;

namespace POSCrossApp.Interfaces
{
    public class State
    {
        public string Name { get; set; }
        public string Abbreviation { get; set; }
    }

    public class ZipInfo
    {
        public string City { get; set; }
        public string State { get; set; }
        public string State_fullname { get; set; }
    }
}
