// Stands in for Shiny.Core: the startup base class and the host that resolves the Bluetooth manager.
using Shiny.BluetoothLE;

namespace Shiny
{
    public enum AccessState { Unknown, NotSupported, NotSetup, Disabled, Restricted, Denied, Available }

    public class ShinyStartup
    {
    }

    public static class ShinyHost
    {
        public static T Resolve<T>() => typeof(T) == typeof(IBleManager) ? (T)(object)new BleManager() : default;
    }
}
