/*
 * Contract returning an identifier string for the current device.
 */
namespace POSCrossApp.Interfaces
{
    public interface IGetDeviceIdService
    {
        string GetDeviceId();
    }
}
