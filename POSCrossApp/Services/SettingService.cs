/*
 * Keeps app settings in the Xamarin.Forms Application.Current.Properties dictionary, with each key
 * being the name of a SettingKey value. DefaultSettings adds the listed keys with starting values
 * and persists them. SaveSetting only updates keys that already exist, so DefaultSettings has to
 * run first or saves return false. GetSetting reads the same dictionary directly. Each method
 * catches any exception and reports failure as false or default(T) instead of throwing.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace POSCrossApp.Services
{
    public class SettingService : ISettingService
    {
        /// <summary>
        /// Adds only the keys that are missing and leaves stored values alone, so calling it again
        /// changes nothing unless isOverride is true. Returns true once the save finishes, and
        /// false if any step throws.
        /// </summary>
        public async Task<bool> DefaultSettings(bool isOverride = false)
        {
            try
            {
                // The ContainsKey guard matters because Add throws on a duplicate key, and a throw
                // here would skip the remaining keys and the save.
                if (!Application.Current.Properties.ContainsKey(SettingKey.DraftInvoice.ToString()))
                    Application.Current.Properties.Add(SettingKey.DraftInvoice.ToString(), "");

                if (!Application.Current.Properties.ContainsKey(SettingKey.IsFingerPrint.ToString()))
                    Application.Current.Properties.Add(SettingKey.IsFingerPrint.ToString(), false);

                if (!Application.Current.Properties.ContainsKey(SettingKey.LocationId.ToString()))
                    Application.Current.Properties.Add(SettingKey.LocationId.ToString(), "");

                if (!Application.Current.Properties.ContainsKey(SettingKey.Email.ToString()))
                    Application.Current.Properties.Add(SettingKey.Email.ToString(), "");

                if (!Application.Current.Properties.ContainsKey(SettingKey.Password.ToString()))
                    Application.Current.Properties.Add(SettingKey.Password.ToString(), "");

                if (!Application.Current.Properties.ContainsKey(SettingKey.RegisterId.ToString()))
                    Application.Current.Properties.Add(SettingKey.RegisterId.ToString(), "");


                if (!Application.Current.Properties.ContainsKey(SettingKey.BusinessName.ToString()))
                    Application.Current.Properties.Add(SettingKey.BusinessName.ToString(), "");

                if (!Application.Current.Properties.ContainsKey(SettingKey.LocationName.ToString()))
                    Application.Current.Properties.Add(SettingKey.LocationName.ToString(), "");

                if (!Application.Current.Properties.ContainsKey(SettingKey.RegisterName.ToString()))
                    Application.Current.Properties.Add(SettingKey.RegisterName.ToString(), "");

                if (!Application.Current.Properties.ContainsKey(SettingKey.Token.ToString()))
                    Application.Current.Properties.Add(SettingKey.Token.ToString(), "");

                if (!Application.Current.Properties.ContainsKey(SettingKey.RefreshToken.ToString()))
                    Application.Current.Properties.Add(SettingKey.RefreshToken.ToString(), "");

                if (!Application.Current.Properties.ContainsKey(SettingKey.IsLoggedIn.ToString()))
                    Application.Current.Properties.Add(SettingKey.IsLoggedIn.ToString(), false);

                if (!Application.Current.Properties.ContainsKey(SettingKey.IsClientLogggedIn.ToString()))
                    Application.Current.Properties.Add(SettingKey.IsClientLogggedIn.ToString(), false);

                if (!Application.Current.Properties.ContainsKey(SettingKey.AppLanguage.ToString()))
                    Application.Current.Properties.Add(SettingKey.AppLanguage.ToString(), "English");

                if (!Application.Current.Properties.ContainsKey(SettingKey.ConfigurationKey.ToString()))
                    Application.Current.Properties.Add(SettingKey.ConfigurationKey.ToString(), "");

                if (!Application.Current.Properties.ContainsKey(SettingKey.IsSignedUp.ToString()))
                    Application.Current.Properties.Add(SettingKey.IsSignedUp.ToString(), false);

                if (!Application.Current.Properties.ContainsKey(SettingKey.IsCompleteSetup.ToString()))
                    Application.Current.Properties.Add(SettingKey.IsCompleteSetup.ToString(), false);

                // The default is a boxed double, and GetSetting unboxes it, so it must be read as
                // double; GetSetting<decimal> on this value throws inside the try and returns 0.
                if (!Application.Current.Properties.ContainsKey(SettingKey.TodayMoney.ToString()))
                    Application.Current.Properties.Add(SettingKey.TodayMoney.ToString(), 0.00);

                if (!Application.Current.Properties.ContainsKey(SettingKey.DefaultPrinter.ToString()))
                    Application.Current.Properties.Add(SettingKey.DefaultPrinter.ToString(), "");

                // Runs after seeding, so these keys are sure to exist; it overwrites login state,
                // token and today's money, while keys such as RefreshToken, Email and Password
                // keep their values.
                if (isOverride)
                {
                    Application.Current.Properties[SettingKey.IsLoggedIn.ToString()] = false;
                    Application.Current.Properties[SettingKey.Token.ToString()] = "";
                    Application.Current.Properties[SettingKey.TodayMoney.ToString()] = 0.00;
                }

                // Changes to Properties stay in memory until this call persists them.
                await Application.Current.SavePropertiesAsync();

                return true;
            }
            catch (Exception ex)
            {

            }

            return false;
        }

        /// <summary>
        /// Returns false for a key not yet in the dictionary instead of adding it. The value is
        /// stored as given with no type check, so later reads must use the same type.
        /// </summary>
        public async Task<bool> SaveSetting(SettingKey key, object value)
        {
            try
            {
                if (!Application.Current.Properties.ContainsKey(key.ToString()))
                    return false;

                Application.Current.Properties[key.ToString()] = value;

                await Application.Current.SavePropertiesAsync();

                return true;
            }
            catch (Exception ex)
            {

            }

            return false;
        }

        /// <summary>
        /// Reads synchronously and wraps the value in a completed task. A missing key, or a stored
        /// value whose type does not unbox to T, gives default(T), for example null, false or 0.
        /// </summary>
        public Task<T> GetSetting<T>(SettingKey key)
        {
            try
            {
                if (Application.Current.Properties.ContainsKey(key.ToString()))
                {
                    var result = Application.Current.Properties[key.ToString()];
                    return Task.FromResult((T)result);
                }
            }
            catch (Exception ex)
            {

            }
            return Task.FromResult(default(T));
        }
    }
}
