/*
 * Numeric status codes 900 through 905, each set explicitly, so reordering members keeps their
 * values.
 */
namespace POSCrossApp.Enums
{
    public enum ResponseStatusCode
    {
        //Microsoft Error
        InvalidBody = 900,
        InternalServerError = 901,

        RequestedReportNotAvailable = 902,
        RequestCompletedSuccessfully = 903,
        NotFoundResult = 904,

		// Stock

		ItemOutOfStock = 905,
	}
}
