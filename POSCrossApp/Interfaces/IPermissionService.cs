/*
 * Checks and requests a single Xamarin.Essentials permission and returns its PermissionStatus; T
 * must derive from Permissions.BasePermission.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace POSCrossApp.Interfaces
{
    public interface IPermissionService
    {
        Task<PermissionStatus> CheckAndRequestPermissionAsync<T>(T permission)
            where T : Permissions.BasePermission;
    }
}
