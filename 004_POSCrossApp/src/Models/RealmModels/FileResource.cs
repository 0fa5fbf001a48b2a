using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// A picked file kept as base64 text.
    /// </summary>
    public class FileResource : RealmObject
    {
        public string Base64 { get; set; }
        public string Extension { get; set; }
    }
}
