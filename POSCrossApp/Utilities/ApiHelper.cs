/*
 * Sends JSON requests to paths under Settings.BaseAddress through one HttpClient that every
 * instance and subclass shares, and turns each reply into a CustomResponse. The first constructor
 * call builds that client with a 30-second timeout and a JSON Accept header, and later instances
 * reuse it as it is. GetResponse first calls AddToken, which rewrites the WLID and Authorization
 * headers on the shared client from GlobalVariables. It then serializes the body, sends it, and
 * maps the reply's CustomRequest envelope onto the result.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;


namespace POSCrossApp.Utilities
{
    public class ApiHelper
    {
        public List<MediaTypeFormatter> Formatters { get; set; }

        protected static HttpClient ApiClient { get; set; }

        public ApiHelper()
        {
            // Only the first construction configures the client, so a change to the timeout or
            // headers here has no effect once any instance exists.
            if (ApiClient == null)
            {
                ApiClient = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true });

                ApiClient.Timeout = TimeSpan.FromSeconds(30);
                ApiClient.DefaultRequestHeaders.Accept.Clear();
                ApiClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            }

            Formatters = new List<MediaTypeFormatter>();
            Formatters.Add(new TextMediaTypeFormatter());
        }

        protected void AddToken(string businessName = "", bool isAuth = true)
        {

            // The old value is removed first because Add appends rather than replaces, and a blank
            // WLID then leaves no header at all.
            ApiClient.DefaultRequestHeaders.Remove("WLID");
            if (!string.IsNullOrWhiteSpace(GlobalVariables.Instance.WLID))
            {
                ApiClient.DefaultRequestHeaders.Add("WLID", GlobalVariables.Instance.WLID);
            }

            // When the token is blank or isAuth is false, the Authorization header keeps whatever
            // value an earlier call set.
            if (!string.IsNullOrWhiteSpace(GlobalVariables.Instance.Token) & isAuth)
            {
                ApiClient.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue("Bearer", GlobalVariables.Instance.Token);
            }
        }

        /// <summary>
        /// Sends a request for a path under the account host; the envelope's Content comes back as
        /// Data.
        /// </summary>
        protected async Task<CustomResponse> GetResponse(string requestQuery, HttpMethod method, object body)
        {
            AddToken();
            // The path is joined by plain concatenation, so the separating slash must come from
            // BaseAddress or from requestQuery.
            using (var request = new HttpRequestMessage(method, Settings.BaseAddress + requestQuery))
            {
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                using (var response = await ApiClient.SendAsync(request))
                {
                    var rsp = await response.Content.ReadAsStringAsync();
                    var message = string.IsNullOrEmpty(rsp) ? new CustomRequest() : JsonConvert.DeserializeObject<CustomRequest>(rsp);
                    // Success needs both a 2xx status and the envelope's own Success flag, so a
                    // 200 reply whose envelope says false still maps to ServerError.
                    var isSuccess = response.IsSuccessStatusCode && message.Success;
                    return new CustomResponse { IsSuccess = isSuccess, ResponseCode = isSuccess ? ResponseCode.Success : ResponseCode.ServerError, Message = message.Code, Data = message.Content };
                }
            }
        }

        /// <summary>
        /// Reads text/html bodies into a plain string, and it only reads, never writes.
        /// </summary>
        public class TextMediaTypeFormatter : MediaTypeFormatter
        {
            public TextMediaTypeFormatter()
            {
                SupportedMediaTypes.Add(new MediaTypeHeaderValue("text/html"));
            }

            public override Task<object> ReadFromStreamAsync(Type type, System.IO.Stream readStream, HttpContent content, IFormatterLogger formatterLogger)
            {
                return ReadFromStreamAsync(type, readStream, content, formatterLogger, CancellationToken.None);
            }

            public override async Task<object> ReadFromStreamAsync(Type type, System.IO.Stream readStream, HttpContent content,
                IFormatterLogger formatterLogger, CancellationToken cancellationToken)
            {
                // Disposing the reader also disposes readStream.
                using (System.IO.StreamReader streamReader = new System.IO.StreamReader(readStream))
                {
                    return await streamReader.ReadToEndAsync();
                }
            }

            public override bool CanReadType(Type type)
            {
                return type == typeof(string);
            }

            public override bool CanWriteType(Type type)
            {
                return false;
            }
        }
    }
}
