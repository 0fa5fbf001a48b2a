using POSCrossApp.Enums;

namespace POSCrossApp.Models.RequestModels
{
    /// <summary>
    /// The envelope every API reply comes in. The account service's calls carry the payload in
    /// Content, the other services in Data; both hold the parsed JSON, read back through ToString().
    /// </summary>
    public class CustomRequest
    {
        public bool Success { get; set; }
        public string Code { get; set; }
        public string ErrorCode { get; set; }
        public ResponseStatusCode ResponseStatusCode { get; set; }
        public object Data { get; set; }
        public object Content { get; set; }
    }
}
