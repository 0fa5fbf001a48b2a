/*
 * Stores and reads settings by SettingKey; values are saved as object and read back as a
 * caller-chosen T.
 */
using System.Threading.Tasks;
using POSCrossApp.Enums;
using POSCrossApp.Models;

namespace POSCrossApp.Interfaces
{
    public interface ISettingService
    {
        Task<bool> DefaultSettings(bool isOverride = false);

        Task<bool> SaveSetting(SettingKey key, object value);

        Task<T> GetSetting<T>(SettingKey key);
    }
}
