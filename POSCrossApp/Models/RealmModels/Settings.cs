using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// These settings rights sit under AdministrativePermissions, and unset flags are false.
    /// </summary>
    public class Settings : RealmObject
    {
        [Preserve]
        public bool GeneralSettings { get; set; }
        [Preserve]
        public bool Language { get; set; }
        [Preserve]
        public bool TaxSettings { get; set; }

        /// <summary>
        /// Base address of the account service, for calls that add a path to it.
        /// </summary>
        public static string BaseAddress => POSCrossApp.Utilities.GlobalVariables.Instance.GetHost(POSCrossApp.Utilities.Hosts.AccountHost) + "/";

        /// <summary>
        /// Query for an app's language resources: {0} is the app id, {1} the language id.
        /// </summary>
        public const string GetAppLanguageResource = "AppLang/GetListByLangId?AppId={0}&LangId={1}";
    }
}
