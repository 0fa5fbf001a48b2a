using System;

namespace POSCrossApp.Models
{
    /// <summary>
    /// One clock-in or clock-out entry of the time attendance report.
    /// </summary>
    public class TimeAttendance
    {
        public TAType Type { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
