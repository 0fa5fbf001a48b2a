/*
 * Checks a Xamarin.Essentials permission and asks the user for it only when it is not already
 * granted, then returns the resulting status.
 */
using System;
using System.Threading.Tasks;
using POSCrossApp.Interfaces;
using Xamarin.Essentials;

namespace POSCrossApp.Services
{
    public class PermissionService : IPermissionService
    {
        /// <summary>
        /// CheckAndRequestPermissionAsync
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="permission"></param>
        /// <returns></returns>
        public async Task<PermissionStatus> CheckAndRequestPermissionAsync<T>(T permission) where T : Permissions.BasePermission
        {
            PermissionStatus status = await permission.CheckStatusAsync();
            // Any status other than Granted leads to a request, and the request's status is
            // returned as is, even when it is still not granted.
            if (status != PermissionStatus.Granted)
            {
                status = await permission.RequestAsync();
            }
            return status;
        }
    }
}
