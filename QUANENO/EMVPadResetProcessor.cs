/*
 * Resets the EMV pad by building an XML request, posting it to the configured endpoint, parsing
 * the reply into a dictionary and recording the outcome. Process runs these steps in order, each
 * feeding the next through the Request, Response and ResponseDictionary properties. Exceptions are
 * logged and swallowed, so callers learn the result only from Sucess and ErrorMessage.
 */
using EMVPaymentProcessor;
using System;
using System.Collections.Generic;

namespace QUANENO
{
    public class EMVPadResetProcessor : IEMVTransactionProcessor
    {
        private string _request;
        private string _response;
        private Dictionary<string, string> _responseDictionary;

        public bool Sucess { get; set; }
        public string ErrorMessage {get; private set; }
        public string ResponseCode { get; private set; }

        public void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData)
        {
            try
            {
                CustomHTTPClient httpClient = new CustomHTTPClient(configData.CompleteHTTPEndPoint);

                this.Request = EMVRequest.GetEMVPadResetRequest(configData, transData);  // Create xml request
                XMLHelper.Log(this.Request, "Process");
                // Result blocks until the post finishes. Transport failures arrive here as an
                // Error reply rather than an exception, because CustomHTTPClient converts them.
                this.Response = httpClient.PostRequest(this.Request).Result;         // Send request and get response
                this.ResponseDictionary = XMLHelper.ParseXMLResponse(this.Response);     // Parse response to dictionary

                // Lowercasing makes the match case-insensitive. If the CmdStatus key is missing,
                // the indexer throws and the catch below only logs it.
                if (this.ResponseDictionary["CmdStatus"].ToLower()!="success")
                {
                    this.ErrorMessage=this.ResponseDictionary["TextResponse"];
                }
                else
                {
                    this.Sucess = true;
                }

                XMLHelper.Log(this.Response, "Process");
            }
            catch (Exception ex)
            {
                // Nothing is rethrown, so Sucess keeps its prior value and ErrorMessage may be
                // null.
                XMLHelper.Log(ex?.Message, "Process");
            }
        }

        public string Response { get => _response;  set => _response=value; }
        public string Request { get => _request; set => _request=value; }
        public Dictionary<string, string> ResponseDictionary { get => _responseDictionary; set => _responseDictionary=value; }
    }
}
