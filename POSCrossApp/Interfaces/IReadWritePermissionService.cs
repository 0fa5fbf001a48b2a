/*
 * Splits a permission check from its request; each returns a PermissionStatus.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace POSCrossApp.Interfaces
{
    public interface IReadWritePermissionService
    {
        Task<PermissionStatus> CheckStatusAsync();

        Task<PermissionStatus> RequestAsync();
    }
}
