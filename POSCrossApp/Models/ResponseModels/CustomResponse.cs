using Newtonsoft.Json;
using POSCrossApp.Enums;

namespace POSCrossApp.Models.ResponseModels
{
    /// <summary>
    /// What a service hands back to its caller: the PA code, the outcome and the server's message.
    /// </summary>
    public class CustomResponse
    {
        public string ErrorCode { get; set; }
        public ResponseCode ResponseCode { get; set; }
        public string Message { get; set; }
        public bool IsSuccess { get; set; }
        public object Data { get; set; }

        /// <summary>
        /// Reads Data (JSON text or parsed JSON) as T; no Data gives default(T).
        /// </summary>
        public T ToObject<T>()
        {
            return Data == null ? default(T) : JsonConvert.DeserializeObject<T>(Data.ToString());
        }
    }
}
