/*
 * Voids a return. After a successful pad reset it builds the void-return-by-record-number request
 * from configData and transData, posts it to configData.CompleteHTTPEndPoint, logs the request and
 * the reply, and parses the reply into ResponseDictionary. Unlike EMVReturnProcessor, it writes no
 * start or end markers to the log. Exceptions are only logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANENO
{
    public class EMVVoidReturnProcessor : IEMVTransactionProcessor
    {
        private string _request;
        private string _response;
        private Dictionary<string, string> _responseDictionary;

        public string Request
        {
            get => _request;
            set => _request = value;
        }

        public string Response
        {
            get => _response;
            set => _response = value;
        }

        public Dictionary<string, string> ResponseDictionary
        {
            get => _responseDictionary;
            set => _responseDictionary = value;
        }

        public bool Sucess { get; private set; }
        public string ErrorMessage { get; private set; }
        public string ResponseCode { get; private set; }

        public void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData)
        {
            try
            {
                EMVPadResetProcessor emvPadReset = new EMVPadResetProcessor();
                emvPadReset.Process(null, configData, transData);
                // A failed pad reset sends nothing and leaves Sucess false and ErrorMessage null.
                if (emvPadReset.Sucess)
                {
                    EMVPaymentProcessor.CustomHTTPClient httpDC = new EMVPaymentProcessor.CustomHTTPClient(configData.CompleteHTTPEndPoint);
                    Request = EMVPaymentProcessor.EMVRequest.GetEMVVoidReturnByRecordNoRequest(configData, transData);
                    XMLHelper.Log(Request);
                    // Result blocks until the post completes; failures reach the catch as
                    // exceptions.
                    Response = httpDC.PostRequest(Request).Result;
                    XMLHelper.Log(Response);
                    ResponseDictionary = XMLHelper.ParseXMLResponse(Response);
                    // Any CmdStatus other than "approved", ignoring case, returns early with the
                    // reply's TextResponse and DSIXReturnCode; a missing key throws into the
                    // catch.
                    if (ResponseDictionary["CmdStatus"].ToLower() != "approved")
                    {
                        Sucess = false;
                        ErrorMessage = ResponseDictionary["TextResponse"].ToString();
                        ResponseCode = ResponseDictionary["DSIXReturnCode"];
                        return;
                    }
                    Sucess = true;

                    string balance = string.Empty;
                    if (ResponseDictionary.Any(u => u.Key.ToString() == "Balance"))
                    {
                        // A Balance value such as "25.00" is written into Response's empty Line17
                        // print element, prefixed by "BALANCE" and padding spaces.
                        balance = string.Format("BALANCE                      {0}", ResponseDictionary.Where(u => u.Key.ToString() == "Balance").FirstOrDefault().Value.ToString());
                        Response = Response.Replace("<Line17>.</Line17>", string.Format("<Line17>.{0}</Line17>", balance));
                    }
                }
            }
            catch (Exception ex)
            {
                XMLHelper.Log(ex?.Message);
            }
        }
    }
}
