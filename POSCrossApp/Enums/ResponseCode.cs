/*
 * Request outcome categories with implicit values from zero, so TimeOut is 0 and Success is 4.
 */
namespace POSCrossApp.Enums
{
    public enum ResponseCode
    {
        TimeOut,
        ServerError,
        InternalError,
        NoInternet,
        Success,
        UnAuthorized,
        NotFound,
		TaskCancelled,
		InvalidKey,
		InvalidBody,
		OutOfStock
	}
}
