/*
 * Runs the EMV parameter download. It builds the request with EMVRequest and hands it to
 * TerminalCall.Outcome, together with this processor and the configuration. Outcome returns the
 * success flag, response code and error message as one tuple, which is unpacked into the outcome
 * properties.
 */
using EMVPaymentProcessor;
using System;
using System.Collections.Generic;

namespace QUANENO
{
    /// <summary>
    /// Exposes the request, raw response and parsed ResponseDictionary through the
    /// IEMVTransactionProcessor members, with outcome flags that have private setters.
    /// </summary>
    public class EMVParamDownloadProcessor : IEMVTransactionProcessor
    {
        private string _request;
        private string _response;
        private Dictionary<string, string> _responseDictionary;


        public void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData)
        {
            // If the request builder or Outcome throws, the tuple assignment never runs. Sucess,
            // ResponseCode and ErrorMessage then keep their earlier values, which start as false
            // and null, and only the exception message is logged.
            try
            {
                (Sucess, ResponseCode, ErrorMessage) = TerminalCall.Outcome(this, configData, EMVRequest.GetEMVParamDownloadRequest(configData, transData));
            }
            catch (Exception ex)
            {
                XMLHelper.Log(ex?.Message);
            }
        }

        public string Request { get => _request;set => _request=value; }
        public string Response { get => _response; set => _response=value; }
        public Dictionary<string, string> ResponseDictionary { get => _responseDictionary; set => _responseDictionary=value; }

        public bool Sucess { get; private set; }
        public string ErrorMessage { get; private set; }
        public string ResponseCode { get; private set; }
    }
}
