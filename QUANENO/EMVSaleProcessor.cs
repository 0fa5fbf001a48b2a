/*
 * Runs a card sale. A pad reset through EMVPadResetProcessor comes first; if it fails, its
 * ErrorMessage and false Sucess are copied here and nothing is sent. Otherwise the sale request
 * built from configData and transData is posted to configData.CompleteHTTPEndPoint, the reply is
 * logged and parsed into ResponseDictionary, and CmdStatus decides the outcome. Exceptions are
 * only logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANENO
{
    public class EMVSaleProcessor : IEMVTransactionProcessor
    {
        private string _request;
        private string _response;
        private Dictionary<string, string> _responseDictionary;
        public string ResponseCode;
        public string ErrorMessage;
        public bool Sucess { get; set; }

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

        public void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData)
        {
            try
            {
                XMLHelper.Log("___Pad Reset____");
                EMVPadResetProcessor emvPadReset = new EMVPadResetProcessor();
                emvPadReset.Process(null, configData, transData);
                XMLHelper.Log("___End Pad Reset____");
                if (!emvPadReset.Sucess)
                {
                    ErrorMessage = emvPadReset.ErrorMessage;
                    Sucess = emvPadReset.Sucess;
                    return;
                }
                XMLHelper.Log("___EMV SALE____");
                EMVPaymentProcessor.CustomHTTPClient httpDC = new EMVPaymentProcessor.CustomHTTPClient(configData.CompleteHTTPEndPoint);
                Request = EMVPaymentProcessor.EMVRequest.GetEMVSaleRequest(configData, transData);
                XMLHelper.Log(Request);
                // Result blocks the caller until the post completes; a failure is raised as an
                // exception and ends in the catch.
                Response = httpDC.PostRequest(Request).Result;
                XMLHelper.Log(Response);
                ResponseDictionary = XMLHelper.ParseXMLResponse(Response);
                // Compared case-insensitively, so "Approved" passes; a reply missing any key read
                // here throws KeyNotFoundException into the catch.
                if (ResponseDictionary["CmdStatus"].ToLower() != "approved")
                {
                    Sucess = false;
                    ErrorMessage = ResponseDictionary["TextResponse"].ToString();
                    ResponseCode = ResponseDictionary["DSIXReturnCode"];
                }
                else
                {
                    Sucess = true;

                    string balance = string.Empty;
                    if (ResponseDictionary.Any(u => u.Key.ToString() == "Balance"))
                    {
                        // A Balance entry such as "25.00" is spliced into Response's empty Line17
                        // print element after "BALANCE" and padding spaces; ResponseDictionary
                        // stays as parsed.
                        balance = string.Format("BALANCE                      {0}", ResponseDictionary.Where(u => u.Key.ToString() == "Balance").FirstOrDefault().Value.ToString());
                        Response = Response.Replace("<Line17>.</Line17>", string.Format("<Line17>.{0}</Line17>", balance));
                    }
                }
                // Not logged after the early return or after an exception.
                XMLHelper.Log("___End EMV Sale___");
            }
            catch (Exception ex)
            {
                XMLHelper.Log(ex?.Message);
            }
        }
    }
}
