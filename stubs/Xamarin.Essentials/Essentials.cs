// Stands in for Xamarin.Essentials (its netstandard build throws for these device calls): in-memory, nothing kept across runs.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Each key reads as its default here, unlike Xamarin.Essentials, which returns a value stored
    /// earlier.
    /// </summary>
    public static class Preferences
    {
        // The app never stores a value here, so every key reads as its default.
        public static string Get(string key, string defaultValue) => defaultValue;
    }

    public static class SecureStorage
    {
        // The device's keystore, here a dictionary in memory: a key never set reads as absent.
        static readonly System.Collections.Concurrent.ConcurrentDictionary<string, string> values = new();
        public static Task<string> GetAsync(string key) => Task.FromResult(values.TryGetValue(key, out var value) ? value : null);
        public static Task SetAsync(string key, string value) { values[key] = value; return Task.CompletedTask; }
        public static bool Remove(string key) => values.TryRemove(key, out _);
    }

    public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

    public static class Connectivity
    {
        /// <summary>
        /// Always Internet here, unlike Xamarin.Essentials, which reports the device's current
        /// access.
        /// </summary>
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }

    public static class VersionTracking
    {
        public static void Track() { }

        public static string CurrentVersion => "1.0";
    }

    public sealed class DevicePlatform
    {
        public static DevicePlatform Android { get; } = new DevicePlatform();
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    public enum PermissionStatus { Unknown, Denied, Disabled, Granted, Restricted }

    public static class Permissions
    {
        public abstract class BasePermission
        {
            public virtual Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);

            public virtual Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
        }
    }

    public class BatteryInfoChangedEventArgs : EventArgs
    {
        public double ChargeLevel { get; }
    }

    public static class Battery
    {
        public static double ChargeLevel => 1.0;

        /// <summary>
        /// Handlers are dropped, so the event never fires, unlike Xamarin.Essentials, which raises
        /// it when the charge changes.
        /// </summary>
        public static event EventHandler<BatteryInfoChangedEventArgs> BatteryInfoChanged { add { } remove { } }
    }

    public static class Browser
    {
        /// <summary>
        /// Writes the address to the console instead of opening a browser as Xamarin.Essentials
        /// does.
        /// </summary>
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine("Browser: " + uri);
            return Task.CompletedTask;
        }
    }

    public static class AppInfo
    {
        public static string Name => "POSCrossApp";

        public static void ShowSettingsUI() => Console.WriteLine("AppInfo: settings");
    }
}
