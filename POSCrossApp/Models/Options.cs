/*
 * Declares small option enums; members without explicit values are numbered from 0.
 */
namespace POSCrossApp.Models
{
    public enum Action
    {
        None,
    }

    public enum DiscountTaxType
    {
        Discount,

        Tax,
    }

    public enum Report
    {
        GetUserTimeAttendance,

        GetUserTimeAttendanceWithDate,

        GetUsersTimeAttendance,

        GetUsersTimeAttendanceWithDate,
    }

    public enum TAMethod
    {
        App,
    }

    public enum TAType
    {
        Checkin,

        Checkout,

        /// <summary>
        /// TimeIn is an alias of Checkin, so both equal 0 and compare equal, while Checkout is 1.
        /// </summary>
        TimeIn = Checkin,
    }
}
