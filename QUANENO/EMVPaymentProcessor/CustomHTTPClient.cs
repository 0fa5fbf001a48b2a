/*
 * Posts an XML body to a URL fixed at construction and returns the reply body as text. Any
 * exception is turned into a TStream string with CmdStatus Error and the exception message as
 * TextResponse, so callers get reply-shaped text instead of an exception.
 */
using System;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;

namespace EMVPaymentProcessor
{
    public class CustomHTTPClient
    {
        private string URL = string.Empty;

        public CustomHTTPClient(string url)
        {
            URL = url;
        }

        public async Task<string> PostRequest(string XMLRequest)
        {
            string resp = string.Empty;
            try
            {

                HttpClient httpClient = new HttpClient();

                StringContent stringContent = new StringContent(XMLRequest, System.Text.Encoding.UTF8, "application/xml");
                HttpResponseMessage response = await httpClient.PostAsync(URL, stringContent);
                // The body is read whatever the HTTP status, so an error page comes back like a
                // normal reply.
                resp = await response.Content.ReadAsStringAsync();

            }
            catch (HttpRequestException hre)
            {
               // The message is concatenated without escaping.
               resp= "<TStream><CmdStatus>Error</CmdStatus><TextResponse>" + hre.Message + "</TextResponse><DSIXReturnCode>000000</DSIXReturnCode></TStream>";
            }
            catch (Exception ex)
            {
                resp= "<TStream><CmdStatus>Error</CmdStatus><TextResponse>" + ex.Message + "</TextResponse><DSIXReturnCode>000000</DSIXReturnCode></TStream>";
            }
            return resp;
        }
    }
}
