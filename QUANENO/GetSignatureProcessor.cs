/*
 * Asks for a signature by posting the request built from configData and transData to
 * configData.CompleteHTTPEndPoint, with no pad reset first, and then parses the reply into
 * ResponseDictionary. Sucess becomes true only when CmdStatus equals "success" in any letter case;
 * otherwise it keeps its prior value. ErrorMessage and ResponseCode are never set.
 */
using System;
using System.Collections.Generic;

namespace QUANENO
{
    public class GetSignatureProcessor : IEMVTransactionProcessor
    {
        private string _request;
        private string _response;
        private Dictionary<string, string> _responseDictionary;

        public bool Sucess { get; set; }
        public string ErrorMessage { get; private set; }
        public string ResponseCode { get; private set; }

        public void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData)
        {
            try
            {
                EMVPaymentProcessor.CustomHTTPClient httpDC = new EMVPaymentProcessor.CustomHTTPClient(configData.CompleteHTTPEndPoint);
                Request = EMVPaymentProcessor.EMVRequest.GetSignatureRequest(configData, transData);
                XMLHelper.Log(Request);
                Response = httpDC.PostRequest(Request).Result;
                ResponseDictionary = XMLHelper.ParseXMLResponse(Response);
                // Unlike the sale and return processors, this tests for "success", not "approved".
                if (ResponseDictionary["CmdStatus"].ToLower() == "success")
                {
                    Sucess = true;
                }
                // Logged after parsing, so an unparseable reply goes to the catch and is never
                // logged.
                XMLHelper.Log(Response);
            }
            catch (Exception ex)
            {
                XMLHelper.Log(ex?.Message);
            }
        }

        public string Response
        {
            get => _response;
            set => _response = value;
        }

        public string Request
        {
            get => _request;
            set => _request = value;
        }

        public Dictionary<string, string> ResponseDictionary
        {
            get => _responseDictionary;
            set => _responseDictionary = value;
        }
    }
}
